/*
 * Plays the gameplay scene end to end, covering the per-level spawn and timing tables, the HUD
 * timer, shooting and damage, completion and failure, pause and the scene buttons, the input
 * controllers, mouse view limits and the enemy label. Many tests skip the fighting by writing
 * GameManager.EnemysCount or Health.value directly, then wait long enough for the game to react.
 * Ads counts ad lines in the console text Run captured. Looking reports whether view control is
 * on, by reading the AS_ActionCamera behaviour's enabled flag.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : Play
{
	/// <summary>
	/// Counts every printed ad line, so one ad can be told from two within the same output.
	/// </summary>
	static int Ads(string output) { return Regex.Matches(output, "Interstitial ad shown").Count; }
	static bool Looking() { return Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().enabled; }

	/// <summary>
	/// Each row gives a level, how many Zombie1 and Zombie2 clones it spawns, and the 0-based
	/// indexes of its zombie groups; index g is ZombieGroup(g+1). For example, level 7 has {1, 2},
	/// so ZombieGroup2 and ZombieGroup3 exist and groups 1 and 4 do not.
	/// </summary>
	[Theory]
	[InlineData(1, 0, new[] { 0 })]
	[InlineData(2, 1, new[] { 1 })]
	[InlineData(3, 3, new[] { 2 })]
	[InlineData(4, 5, new int[0])]
	[InlineData(5, 6, new int[0])]
	[InlineData(6, 5, new[] { 3 })]
	[InlineData(7, 5, new[] { 1, 2 })]
	[InlineData(8, 5, new[] { 0, 3 })]
	[InlineData(9, 5, new[] { 1, 2, 3 })]
	[InlineData(10, 4, new[] { 0, 1, 2, 3 })]
	public void LevelSpawnsPlayerAtItsPointWithItsZombieGroupsAndZombies(int level, int spawned, int[] groups)
	{
		StartLevel(level);
		Assert.Equal(GameObject.Find("PlayerPositionLevl" + level).transform.position, Player.position);
		// Exactly one active object may carry the Player tag, so a second spawned player would
		// fail here.
		Assert.Single(Engine.Objects, o => o.tag == "Player" && o.activeInHierarchy);
		Assert.Equal(spawned, Engine.Objects.Count(o => o.name == "Zombie1(Clone)" || o.name == "Zombie2(Clone)"));
		// All four groups are checked both ways, so an extra group fails as well as a missing one.
		for (int g = 0; g < 4; g++)
			Assert.Equal(groups.Contains(g), Find("ZombieGroup" + (g + 1)) != null);
	}

	/// <summary>
	/// Rows give a level, the timer's starting minutes and seconds, and the kill count that
	/// completes it. For example, level 3 starts at 02:29 and completes at 4 kills.
	/// </summary>
	[Theory]
	[InlineData(1, "01:39", 2)]
	[InlineData(2, "02:29", 3)]
	[InlineData(3, "02:29", 4)]
	[InlineData(4, "02:29", 5)]
	[InlineData(5, "03:19", 5)]
	[InlineData(6, "03:19", 5)]
	[InlineData(7, "03:49", 6)]
	[InlineData(8, "03:49", 7)]
	[InlineData(9, "04:59", 8)]
	[InlineData(10, "04:59", 10)]
	public void LevelTableSetsTimeAndTheKillsThatComplete(int level, string time, int total)
	{
		StartLevel(level);
		// StartsWith is used because the timer text carries a third field after the seconds.
		Assert.StartsWith(time, Find("Time").GetComponent<Text>().text);
		// One kill short must leave the level open after 1.2 seconds, while the exact total must
		// complete it in the same time.
		GameManager.EnemysCount = total - 1;
		Run("wait 1.2");
		Assert.Null(Find("CompletePanel"));
		GameManager.EnemysCount = total;
		Run("wait 1.2");
		Assert.NotNull(Find("CompletePanel"));
		// Completing level n stores n + 1 under UnlockLevel(n + 1), e.g. level 3 sets UnlockLevel4
		// = 4. Level 10 leaves UnlockLevel11 unset, which reads as 0.
		Assert.Equal(level < 10 ? level + 1 : 0, PlayerPrefs.GetInt("UnlockLevel" + (level + 1)));
	}

	[Fact]
	public void HudShowsLevelAndTimerFailsTheLevelAtZeroWithOneAd()
	{
		StartLevel(1);
		Assert.Equal("Level:1", Find("LevelNum").GetComponent<Text>().text);
		Run("wait 1");
		// One second in, the timer has gone from 01:39 to 01:38, followed by a third two-digit
		// field.
		Assert.Matches("^01:38:\\d\\d$", Find("Time").GetComponent<Text>().text);
		// After 1 + 98 = 99 seconds, the whole 01:39, the level must not have failed yet. One more
		// second fails it with exactly one ad.
		Assert.Equal(0, Ads(Run("wait 98")));
		Assert.Null(Find("FailedPanel"));
		Assert.Equal(1, Ads(Run("wait 1", "wait 5")));
		Assert.NotNull(Find("FailedPanel"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(Looking());
	}

	/// <summary>
	/// With DamageMult 2 on every zombie, one shot leaves the hit zombie at 50 HP. A second short
	/// burst kills it, and the kill counts once even if it is damaged again.
	/// </summary>
	[Fact]
	public void ShotsTakeDamageTimesMultiplierAndAKillCountsOnce()
	{
		StartLevel(1);
		WalkToZoneAndFaceZombies();
		HitBody2[] zombies = Engine.Objects.Where(o => o.activeInHierarchy && o.name == "Zombie").Select(o => o.GetComponent<HitBody2>()).ToArray();
		foreach (HitBody2 z in zombies)
			z.DamageMult = 2;
		Run("hold Fire1", "release Fire1");
		// Single both finds the hit zombie and proves the one shot hurt only one.
		DamangeManagerEnemy hit = zombies.Select(z => z.damageManage).Single(d => d.HP < 100);
		Assert.Equal(50, hit.HP);
		Assert.NotNull(Find("HitEffect(Clone)"));
		Assert.True(hit.GetComponent<AudioSource>().isPlaying);
		Run("hold Fire1", "wait 0.2", "release Fire1");
		Assert.False(hit);
		Assert.Equal(1, GameManager.EnemysCount);
		// Damaging the dead zombie again must not count a second kill.
		hit.ApplyDamage(50, Vector3.zero, 0, 0);
		Assert.Equal(1, GameManager.EnemysCount);
	}

	[Fact]
	public void KillingAllEnemiesCompletesTheLevelAfter1Point1SecondsWithOneAd()
	{
		StartLevel(1);
		WalkToZoneAndFaceZombies();
		Run("hold Fire1");
		WaitUntil(() => GameManager.EnemysCount == 1, 2);
		// A Mouse X step of -1 turns the view from the first zombie onto the second.
		Run("axis Mouse X -1", "axis Mouse X 0");
		WaitUntil(() => GameManager.EnemysCount == 2, 2);
		Run("release Fire1");
		Assert.Equal(2, GameManager.EnemysCount);
		// UnlockLevel2 is written at the last kill, before the panel appears.
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockLevel2"));
		Run("wait 1");
		Assert.Null(Find("CompletePanel"));
		GameManager manager = Find("GameManagr").GetComponent<GameManager>();
		// Completion waits in one GameManager coroutine. At 1.1 seconds the panel shows and that
		// coroutine is gone.
		Assert.Equal(1, Coroutines(manager));
		string output = Run("wait 0.1", "wait 3");
		Assert.NotNull(Find("CompletePanel"));
		Assert.Equal(1, Ads(output));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, Coroutines(manager));
	}

	[Fact]
	public void PauseFreezesAndHidesTheHudAndResumeRestoresIt()
	{
		StartLevel(1);
		Assert.Equal(1, Ads(Run("click Pause")));
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Find("PausePanel"));
		Assert.False(Looking());
		foreach (string hidden in new[] { "Crosshair1", "ZoomCrosshair1", "TouchBG", "TouchButtons", "xyz1", "xyz2" })
			Assert.Null(Find(hidden));
		Run("click Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("PausePanel"));
		Assert.True(Looking());
		// ZoomSlider is checked only after resuming, not among the items hidden by pause.
		foreach (string shown in new[] { "Crosshair1", "ZoomCrosshair1", "TouchBG", "TouchButtons", "xyz1", "xyz2", "ZoomSlider" })
			Assert.NotNull(Find(shown));
	}

	[Fact]
	public void NextReplayAndMainMenuLoadTheRightSceneAndLevel()
	{
		StartLevel(1);
		// Two kills are level 1's total from the table, so this completes it without fighting.
		GameManager.EnemysCount = 2;
		Run("wait 1.2", "click Next", "wait 0.1");
		Assert.Equal("Level:2", Find("LevelNum").GetComponent<Text>().text);
		Assert.Equal(1, Time.timeScale);
		// Health 0 fails level 2. Replay must restart that same level at full health and normal
		// time.
		Health.value = 0;
		Run("wait 0.1", "click Replay", "wait 0.1");
		Assert.Equal("Level:2", Find("LevelNum").GetComponent<Text>().text);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(100, Health.value);
		// show prints the current scene, so this checks that MainMenu was loaded.
		Assert.Contains("Scene: MainMenu", Run("click Pause", "click MainMenu", "show"));
	}

	[Fact]
	public void ZombieReachTakes25WithARedFlashAndHealthBelow1FailsTheLevel()
	{
		StartLevel(1);
		WalkToZoneAndFaceZombies();
		WaitUntil(() => Health.value < 100, 15);
		// One zombie hit takes 25 from 100.
		Assert.Equal(75, Health.value);
		// 0.034 seconds is just over one 1/30-second frame; the red flash is up by then and gone
		// 0.4 seconds later.
		Run("wait 0.034");
		Assert.NotNull(Find("RedImage"));
		Run("wait 0.4");
		Assert.Null(Find("RedImage"));
		// A value of 0.9 shows the level fails below 1 and not only at 0.
		Health.value = 0.9f;
		Run("wait 0.034");
		Assert.NotNull(Find("FailedPanel"));
	}

	[Fact]
	public void InputDeviceMovesPlayerAlongItsAxesAndJumps()
	{
		StartLevel(1);
		Assert.True(Player.GetComponent<FPSInputController>().enabled);
		Assert.False(Player.GetComponent<FPSInputControllerMobile>().enabled);
		Run("axis Vertical 1", "wait 1", "axis Vertical 0");
		Assert.InRange(Player.position.z, 6f, 6.5f);
		Run("hold Jump", "wait 0.2", "release Jump");
		Assert.True(Player.position.y > 1);
		Run("wait 1");
		// The ground plane stops the fall, so a second after the jump the player stands exactly at
		// y = 0.
		Assert.Equal(0, Player.position.y);

		Game.Start();
		// The platform is switched before the level starts, and the level then enables the mobile
		// controller instead of the desktop one.
		Run("platform Android");
		StartLevel(1);
		Assert.False(Player.GetComponent<FPSInputController>().enabled);
		Assert.True(Player.GetComponent<FPSInputControllerMobile>().enabled);
		Run("axis Horizontal 1", "wait 1", "axis Horizontal 0");
		Assert.InRange(Player.position.x, 6f, 6.5f);
	}

	[Fact]
	public void MouseTurnsAndTiltsTheViewWithinLimitsButNotWhilePaused()
	{
		StartLevel(1);
		Transform view = Find("AS_ActionCamera").transform;
		// One Mouse X step of 1 turns the view 15 degrees.
		Run("axis Mouse X 1", "axis Mouse X 0");
		Assert.Equal(15, view.localEulerAngles.y, 3);
		// Tilting up for a second stops at 300, that is -60, and tilting down stops at 60, so tilt
		// stays within ±60 degrees.
		Run("axis Mouse Y 1", "wait 1", "axis Mouse Y 0");
		Assert.Equal(300, view.localEulerAngles.x, 3);
		Run("axis Mouse Y -1", "wait 1", "axis Mouse Y 0");
		Assert.Equal(60, view.localEulerAngles.x, 3);
		// While paused, half a second of Mouse X leaves the yaw at 15.
		Run("click Pause", "axis Mouse X 1", "wait 0.5");
		Assert.Equal(15, view.localEulerAngles.y, 3);
	}

	[Fact]
	public void LookingAtAnEnemyShowsItsLabelAndLookingAwayHidesIt()
	{
		StartLevel(1);
		WalkToZoneAndFaceZombies();
		Assert.NotNull(Find("HudLabel"));
		// One Mouse Y step lifts the view off the zombies, and the label must go.
		Run("axis Mouse Y 1", "axis Mouse Y 0");
		Assert.Null(Find("HudLabel"));

		// SpawnHud places a HudLabel clone near HudSpawner; x and z may lie anywhere from -300 to
		// 299, y only from 1 to 299.
		Run("click SpawnHud");
		Vector3 offset = Find("HudLabel(Clone)").transform.position - Find("HudSpawner").transform.position;
		Assert.InRange(offset.x, -300, 299);
		Assert.InRange(offset.y, 1, 299);
		Assert.InRange(offset.z, -300, 299);
	}
}
