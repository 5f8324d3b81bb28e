// A plain stand-in for the Unity engine's scene objects, written for this project: not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public string name;

		// Removes the game object and its children from play at the end of the frame.
		public static void Destroy(Object obj)
		{
			Engine.Destroyed.Add((GameObject)obj);
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		// Copies original's object with its components and children, named "...(Clone)" and moved to
		// position; references inside the copy point at the copies.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, null, position - source.transform.position, copies);
			foreach (Object o in copies.Values)
				for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = f.GetValue(o) as Object;
						if (value != null && copies.ContainsKey(value)) f.SetValue(o, copies[value]);
					}
			copy.name = source.name + "(Clone)";
			copy.transform.rotation = rotation;
			copy.SetActive(true);
			return copies[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Vector3 shift, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			copy.transform.parent = parent;
			copy.transform.position = source.transform.position + shift;
			copy.transform.localScale = source.transform.localScale;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component c in source.components)
				if (!(c is Transform))
				{
					Component k = (Component)c.MemberwiseClone();
					copy.components.Add(k);
					copies[c] = k;
				}
			foreach (Transform child in source.transform.children.ToArray())
				Copy(child.gameObject, copy.transform, shift, copies);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		internal List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		// By name, or by a path "A/B/C" from a root object; active objects only.
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject g in Engine.Objects)
				if (g.activeInHierarchy && g.IsAt(path)) return g;
			return null;
		}

		bool IsAt(string[] path)
		{
			Transform t = transform;
			for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || t.gameObject.name != path[i]) return false;
			return path.Length == 1 || t == null;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		// Calls the method of that name, at any access level, on each component of an active object;
		// one that returns IEnumerator runs as a coroutine.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
					received |= Engine.Call(c, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver) Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Animation animation { get { return gameObject.animation; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }

		public void SendMessage(string methodName)
		{
			gameObject.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value)
		{
			gameObject.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(this, routine);
		}
	}
}
