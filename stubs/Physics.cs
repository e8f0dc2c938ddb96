// Stand-in for Unity's physics (every collider is a sphere; the ground is the plane y = 0), animation and audio:
// only what src/ and the example use. Nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class CapsuleCollider : Collider { }

	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		/// <summary>
		/// Motion passes through every collider and only the plane y = 0 stops it. Unity's
		/// controller collides with and slides along colliders.
		/// </summary>
		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded)
				p.y = 0;
			transform.position = p;
		}
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
		}

		// The nearest enabled, solid collider that the ray enters within maxDistance; one it starts inside is passed.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			Vector3 d = direction.normalized;
			foreach (Collider c in Engine.Behaviours<Collider>())
			{
				Vector3 toCenter = c.transform.position - origin;
				float along = Vector3.Dot(toCenter, d), aside = Vector3.Dot(toCenter, toCenter) - along * along;
				// Triggers are always skipped here, while Unity's raycasts hit triggers by
				// default.
				if (!c.enabled || c.isTrigger || toCenter.magnitude < c.radius || aside > c.radius * c.radius)
					continue;
				float enter = along - (float)System.Math.Sqrt(c.radius * c.radius - aside);
				if (enter >= 0 && enter <= maxDistance && enter < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, point = origin + d * enter, distance = enter };
			}
			return hitInfo.collider != null;
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationState
	{
		public string name;
		public WrapMode wrapMode;
		public float time;
		public float length = 1;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState state))
					states[name] = state = new AnimationState { name = name };
				return state;
			}
		}

		// A playing clip goes on; another, or an ended one, starts from its beginning.
		public void Play(string animation)
		{
			AnimationState state = this[animation];
			if (playing != state)
				state.time = 0;
			playing = state;
		}

		public bool IsPlaying(string name) { return playing != null && playing.name == name; }

		internal void Advance(float deltaTime)
		{
			if (playing == null)
				return;
			playing.time += deltaTime;
			if (playing.time < playing.length)
				return;
			if (playing.wrapMode == WrapMode.Loop)
				playing.time %= playing.length;
			else
			{
				playing.time = 0;
				playing = null;
			}
		}

		internal override Component Clone()
		{
			var copy = (Animation)base.Clone();
			copy.states = new Dictionary<string, AnimationState>();
			copy.playing = null;
			return copy;
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		float playingUntil = -1;

		/// <summary>
		/// Any sound counts as playing for one second of game time, where Unity plays for the
		/// clip's length.
		/// </summary>
		public void Play() { playingUntil = Time.time + 1; }
		public bool isPlaying { get { return Time.time < playingUntil; } }
	}
}
