// Stands in for the Unity engine: the host's part, which runs the frames of one scene. A plain stand-in, not a rebuild.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator steps;
			public float due;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> fresh = new List<MonoBehaviour>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<Collider, Vector3> last = new Dictionary<Collider, Vector3>();
		static int frame;
		static double now, real;

		// Empties the world, time and prefs for a fresh scene.
		public static void Clear ()
		{
			objects.Clear();
			fresh.Clear();
			routines.Clear();
			ignored.Clear();
			doomed.Clear();
			touching.Clear();
			last.Clear();
			PlayerPrefs.values.Clear();
			GUI.boxes.Clear();
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
			now = real = 0;
			Time.timeScale = 1;
		}

		// Runs one frame of the given real seconds.
		public static void Step (float seconds)
		{
			frame++;
			// Kept to the microsecond, so that 50 frames of 0.02 make one whole second.
			Time.deltaTime = seconds * Time.timeScale;
			Time.time = (float)(now = System.Math.Round(now + Time.deltaTime, 6));
			Time.realtimeSinceStartup = (float)(real = System.Math.Round(real + seconds, 6));
			// Awake and Start wait for the next Step after a script is added or its object is
			// activated, and both run in that same Step; Unity calls Awake at once on AddComponent
			// or on Instantiate of an active object.
			List<MonoBehaviour> waking = fresh.Where(s => s.gameObject.active).ToList();
			fresh.RemoveAll(waking.Contains);
			foreach (MonoBehaviour script in waking)
				Call(script, "Awake", null);
			foreach (MonoBehaviour script in waking.Where(s => s.enabled))
				Call(script, "Start", null);
			// Physics runs once a frame with the whole deltaTime, unlike Unity's fixed timestep,
			// which may run zero or several times in one frame.
			Move();
			Each("Update");
			foreach (Routine routine in routines.ToList())
				if (routine.frame < frame && routine.due <= Time.time && routines.Contains(routine))
					Resume(routine);
			GUI.boxes.Clear();
			Each("OnGUI");
			foreach (KeyValuePair<Object, float> due in doomed.Where(d => d.Value <= Time.time).ToList())
			{
				doomed.Remove(due);
				due.Key.destroyed = true;
				GameObject gone = due.Key as GameObject;
				if (gone != null)
				{
					objects.Remove(gone);
					gone.components.ForEach(c => c.destroyed = true);
				}
			}
		}

		internal static void Later (Object obj, float seconds)
		{
			doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + seconds));
		}

		static void Each (string method)
		{
			foreach (GameObject o in objects.ToList())
				foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToList())
					if (o.active && script.enabled && !fresh.Contains(script))
						Call(script, method, null);
		}

		internal static MethodInfo Find (System.Type type, string name)
		{
			return type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		internal static object Invoke (MonoBehaviour script, MethodInfo method, object value)
		{
			return method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		internal static bool Call (MonoBehaviour script, string name, object value)
		{
			MethodInfo method = Find(script.GetType(), name);
			if (method != null)
				Invoke(script, method, value);
			return method != null;
		}

		// A coroutine runs at once up to its first yield; null waits a frame, WaitForSeconds scaled seconds.
		internal static void Start (MonoBehaviour owner, string name, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, name = name, steps = steps };
			routines.Add(routine);
			Resume(routine);
		}

		static void Resume (Routine routine)
		{
			routine.frame = frame;
			if (!routine.owner || !routine.steps.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.due = Time.time + (wait == null ? 0 : wait.seconds);
		}

		internal static List<Collider> Colliders ()
		{
			return objects.Where(o => o.active && o.collider).Select(o => o.collider).ToList();
		}

		// Moves the rigidbodies, then sends OnTriggerEnter to both sides where a collider begins to
		// touch a trigger, measured along the path moved since the last frame.
		static void Move ()
		{
			foreach (GameObject o in objects.Where(o => o.active && o.rigidbody))
				o.transform.position = o.transform.position + o.rigidbody.velocity * Time.deltaTime;
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					// Any pair with a trigger counts here; Unity sends trigger messages only when
					// one of the two also has a Rigidbody.
					if (!(a.isTrigger || b.isTrigger) || ignored.Contains((a, b)) || !Swept(a, b))
						continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)))
					{
						a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
					}
				}
			touching = now;
			last.Clear();
			all.ForEach(c => last[c] = c.transform.position);
		}

		static bool Swept (Collider a, Collider b)
		{
			Vector3 from = Last(a) - Last(b), path = a.transform.position - b.transform.position - from;
			float length = Vector3.Dot(path, path);
			float along = length > 0 ? System.Math.Clamp(-Vector3.Dot(from, path) / length, 0f, 1f) : 0f;
			return (from + path * along).magnitude <= a.radius + b.radius;
		}

		static Vector3 Last (Collider c)
		{
			Vector3 position;
			return last.TryGetValue(c, out position) ? position : c.transform.position;
		}
	}
}
