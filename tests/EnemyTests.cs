/*
 * Checks zombies, the soldier and the sentry from outside the game: each test starts a level
 * through the menu, moves the player by typing axis and wait commands into Run, and then reads
 * positions, enabled components, playing animation clips, waiting coroutines, live bullets and the
 * Health slider. Every test begins from a fresh Game.Start with cleared prefs, and tests run one
 * at a time because they share static game state. Zombies picks a level's sleepers by their parent
 * group, Bullets counts bullets still in the scene, and EnemyShotSounds reads the sound source
 * that enemy shots use.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Play
{
	/// <summary>
	/// Matches the exact name "Zombie" under ZombieGroupN, so the Zombie1(Clone) and Zombie2(Clone)
	/// objects counted in GamePlayTests are left out.
	/// </summary>
	static GameObject[] Zombies(int group)
	{
		return Engine.Objects.Where(o => o.name == "Zombie" && o.transform.parent.gameObject.name == "ZombieGroup" + group).ToArray();
	}

	static int Bullets() { return Engine.Objects.Count(o => o.name == "EnemyBullet(Clone)"); }
	/// <summary>
	/// Enemy shots sound through the AudioSource on GameManagr, not on the shooter, and a sound
	/// there counts as playing for one second after it starts.
	/// </summary>
	static bool EnemyShotSounds() { return Find("GameManagr").GetComponent<AudioSource>().isPlaying; }

	/// <summary>
	/// Each row pairs a level with the ZombieGroup its sleepers sit in; level 6 uses group 4.
	/// </summary>
	[Theory]
	[InlineData(1, 1)]
	[InlineData(2, 2)]
	[InlineData(3, 3)]
	[InlineData(6, 4)]
	public void SleepingZombiesIdleUntilTheCubeEntersTheirLevelsZone(int level, int group)
	{
		OntriggerZombiAttack.IdleAnim = true; // as in a fresh run: the flag outlives scene loads
		StartLevel(level);
		// The player has not moved, so after a second every sleeper must still be idle with its
		// attack behaviour off.
		Run("wait 1");
		foreach (GameObject z in Zombies(group))
		{
			Assert.False(z.GetComponent<AttackScriptes>().enabled);
			Assert.True(z.GetComponent<SimpleZombiAI>().enabled);
			Assert.True(z.GetComponent<Animation>().IsPlaying("idlebreak"));
		}
		// Entering the zone must both clear the shared idle flag and swap each zombie from
		// SimpleZombiAI to AttackScriptes.
		WalkToZoneAndFaceZombies();
		Assert.False(OntriggerZombiAttack.IdleAnim);
		foreach (GameObject z in Zombies(group))
		{
			Assert.True(z.GetComponent<AttackScriptes>().enabled);
			Assert.False(z.GetComponent<SimpleZombiAI>().enabled);
		}
	}

	/// <summary>
	/// The zombie walks, attacks once in reach and walks again after the player backs off.
	/// AttackScriptes keeps exactly one coroutine waiting throughout, so switching between chasing
	/// and attacking never starts a second one.
	/// </summary>
	[Fact]
	public void AwakeZombieFollowsAttacksWithinReachAndFollowsAgain()
	{
		StartLevel(1);
		WalkToZoneAndFaceZombies();
		Animation zombie = Zombies(1)[0].GetComponent<Animation>();
		AttackScriptes attack = zombie.GetComponent<AttackScriptes>();
		float start = Vector3.Distance(zombie.transform.position, Player.position);
		// WaitUntil only stops looking after at most 60 frames here. The assert after it is what
		// fails when the clip never starts.
		WaitUntil(() => zombie.IsPlaying("walk1"), 2);
		Assert.True(zombie.IsPlaying("walk1"));
		Run("wait 0.8");
		Assert.Equal(1, Coroutines(attack));
		WaitUntil(() => zombie.IsPlaying("attack1"), 1);
		Assert.True(zombie.IsPlaying("attack1"));
		// Being closer than at the start shows the zombie moved toward the player before
		// attacking.
		Assert.True(Vector3.Distance(zombie.transform.position, Player.position) < start);
		Run("wait 1");
		Assert.Equal(1, Coroutines(attack));
		// Backing off for half a second takes the player out of reach, so the zombie must return
		// to walk1.
		Run("axis Vertical -1", "wait 0.5", "axis Vertical 0");
		WaitUntil(() => zombie.IsPlaying("walk1"), 2);
		Assert.True(zombie.IsPlaying("walk1"));
		Assert.Equal(1, Coroutines(attack));
	}

	/// <summary>
	/// TriggerCollder.countValue stays 0 while the soldier runs its fire positions. After the
	/// second walk it reads 2, and only then does the soldier follow the player.
	/// </summary>
	[Fact]
	public void SoldierRunsBetweenFirePositionsFiringAndFollowsOnceTwoZonesArePassed()
	{
		StartLevel(2);
		Transform soldier = Find("Soldier").transform;
		Run("wait 2");
		// Vector3 has no equality override, so this compares x, y and z exactly: the soldier must
		// not have moved at all before the player does.
		Assert.Equal(new Vector3(22, 0, 10), soldier.position);
		Run("axis Vertical 1", "wait 0.4", "axis Vertical 0");
		WaitUntil(() => Bullets() > 0, 5);
		Assert.True(Vector3.Distance(soldier.position, Find("FirePosition1").transform.position) < 1.5f);
		Assert.True(EnemyShotSounds());
		WaitUntil(() => Vector3.Distance(soldier.position, Find("FirePosition2").transform.position) < 1.3f, 8);
		// No zone has been passed yet, even though the soldier has reached its second fire
		// position.
		Assert.Equal(0, TriggerCollder.countValue);

		Run("axis Vertical 1", "wait 0.6", "axis Vertical 0");
		Assert.Equal(2, TriggerCollder.countValue);
		Vector3 before = soldier.position;
		// A sidestep and a one-second wait; moving more than one unit shows the soldier now
		// follows.
		Run("axis Horizontal 1", "wait 0.5", "axis Horizontal 0", "wait 1");
		Assert.True(Vector3.Distance(soldier.position, before) > 1);
		Assert.True(Bullets() > 0);
	}

	[Fact]
	public void SentryTurnsToThePlayerInRangeAndFires()
	{
		StartLevel(6);
		Transform sentry = Find("Sentry").transform;
		Run("wait 1");
		Assert.Equal(0, Bullets());
		Run("axis Vertical 1", "wait 1.6", "axis Vertical 0", "wait 0.5");
		// Yaw is compared to one decimal place. The expected yaw is the LookRotation of the vector
		// from the sentry to the player.
		Assert.Equal(Quaternion.LookRotation(Player.position - sentry.position).eulerAngles.y, sentry.eulerAngles.y, 1);
		Assert.True(Bullets() > 0);
		Assert.NotNull(Find("Spark(Clone)"));
		Assert.True(EnemyShotSounds());
	}

	[Fact]
	public void EnemyBulletFlies10UnitsASecondStopsAtABuildingAndHurtsThePlayer()
	{
		StartLevel(6);
		// In this spot the player is in the sentry's range but behind the building. For three
		// seconds health must not change.
		Run("axis Vertical 1", "wait 2.3", "axis Vertical 0", "wait 1");
		float health = Health.value;
		Run("wait 3");
		Assert.Equal(health, Health.value);

		// Aside, out of the reach of the zombies its walk woke, then out of the building's cover.
		Run("axis Horizontal -1", "wait 0.4", "axis Horizontal 0", "axis Vertical -1", "wait 0.6", "axis Vertical 0");
		WaitUntil(() => Bullets() > 0, 2);
		Transform bullet = Find("EnemyBullet(Clone)").transform;
		Vector3 from = bullet.position;
		Run("wait 0.5");
		// At 10 units a second, half a second of flight gives 5 units, checked to one decimal
		// place.
		Assert.Equal(5, Vector3.Distance(from, bullet.position), 1);
		Run("wait 2");
		// An engine object converts to false once destroyed, so this checks the bullet is gone
		// within two seconds.
		Assert.False(bullet);
		// Damage comes in steps of 15, e.g. 100 to 70 is two hits and 30 % 15 = 0.
		Assert.Equal(0, (health - Health.value) % 15);
		Assert.True(Health.value < health);
	}
}
