// Stand-in for the Unity engine's Object, GameObject and Component: names, tags, the active
// flag, components found by type, Unity's null for destroyed objects, and Instantiate.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		// Takes effect at the end of the frame, as in Unity.
		public static void Destroy(Object obj) { if (!ReferenceEquals(obj, null)) Engine.destroyQueue.Add(obj); }

		/// <summary>
		/// Clones a GameObject with its children and components; references that point inside
		/// the original point at the clone's own parts.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = Clone((GameObject)original, null, map);
			foreach (Object o in map.Values)
				if (o is Component c && !(o is Transform))
					for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							object v = f.GetValue(c);
							if (v is Object r && map.TryGetValue(r, out Object mine)) f.SetValue(c, mine);
							else if (v is Object[] array)
							{
								Array copy = (Array)array.Clone();
								for (int i = 0; i < copy.Length; i++)
									if (array[i] != null && map.TryGetValue(array[i], out Object part)) copy.SetValue(part, i);
								f.SetValue(c, copy);
							}
						}
			if (!Engine.loading && clone.activeSelf) Engine.Activate(clone, true);
			return clone;
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, parent == null);
			go.tag = source.tag;
			go.active = source.active;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform))
				{
					Component copy = c.Copy();
					copy.gameObject = go;
					go.components.Add(copy);
					map[c] = copy;
				}
			foreach (Transform child in source.transform.children)
				Clone(child.gameObject, go.transform, map);
			return go;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, inScene;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool root)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (root) { inScene = true; Engine.roots.Add(this); }
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null ? inScene : transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy && !Engine.loading) Engine.Activate(this, value);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (activeInHierarchy && !Engine.loading && c is Behaviour b) Engine.Wake(b);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		// Like Unity 4: this object first, then its children depth first, active objects only.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component
		{
			if (!active) return;
			foreach (Component c in components)
				if (c is T t) found.Add(t);
			foreach (Transform child in transform.children)
				child.gameObject.Collect(found);
		}

		public void SendMessage(string methodName)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour m) Engine.Send(m, methodName);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var found = new List<GameObject>();
			foreach (GameObject go in Engine.ActiveObjects())
				if (go.tag == tag) found.Add(go);
			return found.ToArray();
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy && this is MonoBehaviour m) Engine.Send(m, value ? "OnEnable" : "OnDisable");
			}
		}

		internal override Component Copy()
		{
			Behaviour b = (Behaviour)base.Copy();
			b.awoken = b.started = false;
			return b;
		}

		// Engine work of a built-in component for one frame (animation time).
		internal virtual void Tick() { }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			c.Resume();
			return c;
		}
	}
}
