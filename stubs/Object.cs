// Stand-in for Unity's objects, components and frame loop: not Unity, only what the scripts call,
// plus the host's part (Scene) that builds a scene and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal virtual bool alive => true;
		public static implicit operator bool(Object o) => o is not null && o.alive;

		public static void Destroy(Object o)
		{
			// Only a GameObject is removed, and at once; Unity also destroys a component passed
			// here, and it destroys objects at the end of the current frame.
			if (o is GameObject g) Scene.Remove(g);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			Transform t = o is Component c ? c.transform : ((GameObject)o).transform;
			while (t.parent) t = t.parent;
			t.gameObject.keep = true;
		}

		public static Object[] FindObjectsOfType(Type type) =>
			Scene.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Copy((GameObject)original, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			foreach (MonoBehaviour b in copy.GetComponentsInChildren()) Scene.Call(b, "Awake");
			return copy;
		}

		static GameObject Copy(GameObject g, Transform parent)
		{
			GameObject copy = new GameObject(g.name) { tag = g.tag, activeSelf = g.activeSelf };
			copy.transform.SetParent(parent);
			copy.transform.position = g.transform.position;
			copy.transform.localEulerAngles = g.transform.localEulerAngles;
			foreach (Component c in g.components.Skip(1)) copy.Attach(c.Clone());
			foreach (Transform child in g.transform.children) Copy(child.gameObject, copy.transform);
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed, keep;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; } = true;
		internal bool activeInHierarchy => activeSelf && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy);
		internal override bool alive => !destroyed;

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Scene.objects.Add(this);
		}

		// A Transform added (RectTransform, for a UI object) takes the place of the plain one.
		public T AddComponent<T>() where T : Component, new()
		{
			T c = Attach(new T());
			Scene.Call(c, "Awake");
			return c;
		}

		internal T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			if (c is Transform t)
			{
				components.Remove(transform);
				components.Insert(0, transform = t);
			}
			else components.Add(c);
			return c;
		}

		internal IEnumerable<MonoBehaviour> GetComponentsInChildren() =>
			components.OfType<MonoBehaviour>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren()));

		/// <summary>
		/// Only the flag changes here, whereas Unity also calls OnEnable or OnDisable on the
		/// object's behaviours.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found) return found;
			return default;
		}

		public void SendMessage(string methodName)
		{
			// A message that no behaviour receives is ignored here, whereas Unity's SendMessage,
			// with its default options, logs an error for it.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Scene.Call(b, methodName);
		}

		/// <summary>
		/// A tag that is not defined simply finds nothing in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) =>
			Scene.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool alive => gameObject;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

		public void SendMessageUpwards(string methodName)
		{
			for (Transform t = transform; t; t = t.parent) t.gameObject.SendMessage(methodName);
		}

		internal Component Clone()
		{
			Component c = (Component)MemberwiseClone();
			c.started = false;
			return c;
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component
	{
		Transform parentTransform;
		Vector3 localPosition;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localEulerAngles;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		// World position: the parent's position plus the local one (no parent rotation or scale).
		public Vector3 position
		{
			get => parentTransform ? parentTransform.position + localPosition : localPosition;
			set => localPosition = parentTransform ? value - parentTransform.position : value;
		}

		public Transform parent { get => parentTransform; set => SetParent(value); }

		public void SetParent(Transform newParent)
		{
			Vector3 world = position;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			position = world;
		}

		public void Rotate(float x, float y, float z) => localEulerAngles += new Vector3(x, y, z);
		public void Rotate(Vector3 eulers) => localEulerAngles += eulers;
		public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
	}

	public class RectTransform : Transform { }

	// The host's part: the scene's objects, the frame loop and a fresh start.
	public static class Scene
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();

		public static void Clear()
		{
			objects.Clear();
			Time.time = Time.deltaTime = 0f;
			Application.loadedLevel = 0;
			Input.Reset();
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.NextFrame();
			List<MonoBehaviour> behaviours = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours)
			{
				if (!b.started && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach (string method in new[] { "Update", "LateUpdate" })
				foreach (MonoBehaviour b in behaviours)
					if (b.started && b.gameObject.activeInHierarchy) Call(b, method);
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < (int)Math.Round(seconds * 60f); i++) Frame(1f / 60f);
		}

		internal static void Remove(GameObject g)
		{
			foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
			g.transform.parent?.children.Remove(g.transform);
			g.destroyed = true;
			objects.Remove(g);
		}

		internal static void Call(Component c, string method, params object[] args)
		{
			if (c is not MonoBehaviour) return;
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
				null, args.Select(a => a.GetType()).ToArray(), null);
			// An exception from a script leaves the frame loop at once here, whereas Unity logs it
			// and goes on to the other scripts.
			m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
