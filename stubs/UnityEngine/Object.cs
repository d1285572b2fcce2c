// Stands in for the Unity engine: a plain stand-in with only the members these scripts call, not a rebuild.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		// False for null and for what has been destroyed, as the scripts' if(!pro.rigidbody) expects.
		public static implicit operator bool (Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		// A prefab may be kept inactive; its copy is active.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			foreach (Component part in source.components.Skip(1))
				copy.Add((Component)part.MemberwiseClone());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy (Object obj, float t = 0f)
		{
			Engine.Later(obj, t);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			Add(new Transform());
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SetActive (bool value)
		{
			// Only sets the flag, and scripts wake at the next Step; Unity runs Awake at once on
			// first activation.
			active = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			return (T)Add(new T());
		}

		public Component AddComponent (string className)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies()
				.Where(a => a == typeof(Component).Assembly || a.GetReferencedAssemblies().Any(r => r.Name == "UnityEngine"))
				.SelectMany(a => a.GetTypes()).First(t => t.Name == className && t.IsSubclassOf(typeof(Component)));
			return Add((Component)Activator.CreateInstance(type));
		}

		internal Component Add (Component part)
		{
			part.gameObject = this;
			components.Add(part);
			if (part is MonoBehaviour)
				Engine.fresh.Add((MonoBehaviour)part);
			return part;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			// Sends to the scripts whether the object is active or not; Unity does not send
			// messages to inactive objects.
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(script, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			// A tag that is not defined gives an empty array here, unlike Unity, which throws.
			return Engine.objects.Where(o => o.active && o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Start(this, null, routine);
		}

		public void StartCoroutine (string methodName, object value = null)
		{
			Engine.Start(this, methodName, (IEnumerator)Engine.Invoke(this, Engine.Find(GetType(), methodName), value));
		}

		// Stops only the coroutines that were started by this name.
		public void StopCoroutine (string methodName)
		{
			Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		}
	}

	// No parents here, so local and world values are the same.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformDirection (Vector3 direction)
		{
			return rotation * direction;
		}

		public void Translate (Vector3 translation, Space relativeTo = Space.Self)
		{
			position = position + (relativeTo == Space.Self ? rotation * translation : translation);
		}

		public void Rotate (Vector3 eulers, Space relativeTo)
		{
			Quaternion turn = Quaternion.Euler(eulers.x, eulers.y, eulers.z);
			rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
		}

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler(-(float)(Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}
	}
}
