// Stands in for the Unity engine: a plain stand-in with only the members these scripts call, not a rebuild.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum Space { World, Self }

	public enum WrapMode { Default, Once, Loop }

	public static class Time
	{
		public static float time, deltaTime, realtimeSinceStartup;
		public static float timeScale = 1;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt (string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			values[key] = value;
		}
	}

	// The player log goes to standard error.
	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	// There is no renderer: the boxes drawn this frame are kept.
	public static class GUI
	{
		public static readonly List<string> boxes = new List<string>();

		public static void Box (Rect position, string text)
		{
			boxes.Add(text);
		}
	}

	public class Material : Object
	{
		public Color color;
	}

	public class GUIText : Behaviour
	{
		public string text;
		public Material material = new Material();
	}

	// No sound data: a blank clip of the given length in seconds.
	public class AudioClip : Object
	{
		public float length;
	}

	// State only: there is no sound device. A clip stops at its end; a source without one plays until stopped.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool playing;
		float started;

		public bool isPlaying { get { return playing && (clip == null || Time.realtimeSinceStartup - started < clip.length); } }

		public void Play ()
		{
			playing = true;
			started = Time.realtimeSinceStartup;
		}

		public void Stop ()
		{
			playing = false;
		}
	}

	public class AnimationClip : Object
	{
		public WrapMode wrapMode;
		public float length = 1;
	}

	// The art is not here: each named clip is a blank placeholder of one second, made on first use.
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		string playing;
		float started;

		// A clip set to play once stops at its end; the others go on until another is played.
		public bool isPlaying { get { return playing != null && (GetClip(playing).wrapMode != WrapMode.Once || Time.time - started < GetClip(playing).length); } }

		// The clip that is playing already goes on without rewinding.
		public void Play (string clipName)
		{
			if (!IsPlaying(clipName))
				started = Time.time;
			playing = clipName;
		}

		public bool IsPlaying (string clipName)
		{
			return isPlaying && playing == clipName;
		}

		public AnimationClip GetClip (string clipName)
		{
			if (!clips.ContainsKey(clipName))
				clips[clipName] = new AnimationClip { name = clipName };
			return clips[clipName];
		}
	}

	// No gravity is applied: there is no ground.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
	}

	// A sphere about the object's position, the stand-in's one shape.
	public class Collider : Component
	{
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		public static void IgnoreCollision (Collider collider1, Collider collider2)
		{
			Engine.ignored.Add((collider1, collider2));
			Engine.ignored.Add((collider2, collider1));
		}

		// The nearest collider the ray meets; one that holds the origin is not counted.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction * (1 / direction.magnitude);
			float nearest = maxDistance;
			foreach (Collider c in Engine.Colliders())
			{
				Vector3 to = c.transform.position - origin;
				float along = Vector3.Dot(to, d), r2 = c.radius * c.radius, gap = Vector3.Dot(to, to) - along * along;
				if (Vector3.Dot(to, to) <= r2 || gap > r2)
					continue;
				float hit = along - (float)Math.Sqrt(r2 - gap);
				if (hit >= 0 && hit <= nearest)
				{
					nearest = hit;
					hitInfo.transform = c.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}

namespace UnityEngine.Serialization
{
	public class FormerlySerializedAsAttribute : Attribute
	{
	}
}
