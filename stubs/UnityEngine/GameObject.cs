// Part of the stand-in of the Unity engine: GameObject (components, activation, lookup by name).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		/// <summary>Part of a prefab or placeholder asset: outside the scene, gets no messages, not found by Find.</summary>
		internal bool isAsset;
		/// <summary>Placeholder art: missing child paths and engine components are made blank on demand.</summary>
		internal bool lenient;
		internal bool keepOnLoad;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool withTransform)
		{
			this.name = name;
			isAsset = EngineHost.assetDepth > 0;
			if (withTransform)
				Attach(new Transform());
			EngineHost.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public int layer { get; set; }

		public bool activeSelf { get { return activeSelfFlag; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (!t.gameObject.activeSelfFlag)
						return false;
				return true;
			}
		}

		/// <summary>
		/// SetActive runs only Awake, for components of this object's subtree not yet awake, and
		/// calls neither OnEnable nor OnDisable, unlike Unity, which calls OnEnable on activation
		/// and OnDisable on deactivation.
		/// </summary>
		public void SetActive(bool value)
		{
			if (activeSelfFlag == value)
				return;
			activeSelfFlag = value;
			if (value)
				EngineHost.Awaken(this);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform))
				return UseRectTransform();
			Component c = (Component)Activator.CreateInstance(type, true);
			if (c.NeedsRect)
				UseRectTransform();
			Attach(c);
			EngineHost.Awaken(this);
			return c;
		}

		/// <summary>Turns the plain Transform into a RectTransform in place (same parent, children and local values).</summary>
		internal RectTransform UseRectTransform()
		{
			if (components[0] is RectTransform rt)
				return rt;
			Transform old = transform;
			rt = new RectTransform();
			rt.CopyLocal(old);
			rt.gameObject = this;
			rt.parentT = old.parentT;
			if (old.parentT != null)
				old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
			rt.children.AddRange(old.children);
			foreach (Transform c in rt.children)
				c.parentT = rt;
			components[0] = rt;
			old.destroyed = true;
			return rt;
		}

		internal T FindComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed)
					return t;
			return default(T);
		}

		public T GetComponent<T>()
		{
			T found = FindComponent<T>();
			// On a lenient object, a missing non-abstract engine component is added blank and
			// returned; Unity's GetComponent returns null instead.
			if (found == null && lenient)
			{
				Type type = typeof(T);
				if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type.Assembly == typeof(GameObject).Assembly)
					return (T)(object)AddComponent(type);
			}
			return found;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		internal T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(transform, includeInactive, list);
			return list.ToArray();
		}

		static void Collect<T>(Transform t, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy)
				return;
			foreach (Component c in t.gameObject.components)
				if (c is T x && !c.destroyed)
					list.Add(x);
			foreach (Transform child in t.children.ToArray())
				Collect(child, includeInactive, list);
		}

		/// <summary>Active scene objects only; "A/B" walks children from an object named A ("/A/B": A is a root); a bare name matches anywhere.</summary>
		public static GameObject Find(string name)
		{
			bool fromRoot = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject root in EngineHost.Roots())
			{
				if (!root.activeSelfFlag)
					continue;
				Transform t = Search(root.transform, parts, fromRoot);
				if (t != null)
					return t.gameObject;
			}
			return null;
		}

		static Transform Search(Transform t, string[] parts, bool rootOnly)
		{
			if (t.name == parts[0])
			{
				Transform hit = Transform.FindPath(t, parts, 1, true);
				if (hit != null)
					return hit;
			}
			if (rootOnly)
				return null;
			foreach (Transform child in t.children)
			{
				if (!child.gameObject.activeSelfFlag)
					continue;
				Transform hit = Search(child, parts, false);
				if (hit != null)
					return hit;
			}
			return null;
		}
	}
}
