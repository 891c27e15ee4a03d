// Part of the stand-in of the Unity engine: Object, Component, Behaviour, MonoBehaviour and the yield types.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal int id = ++nextId;
		internal bool destroyed;
		string _name = "";

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName() { return _name; }
		internal virtual void SetName(string value) { _name = value; }

		internal virtual bool IsDead { get { return destroyed; } }

		/// <summary>A copy with a fresh identity (engine data types only; Instantiate fixes references).</summary>
		internal Object CloneMemberwise()
		{
			Object o = (Object)MemberwiseClone();
			o.id = ++nextId;
			o.destroyed = false;
			return o;
		}

		/// <summary>Deferred to the end of the frame: OnDestroy runs, then the object compares equal to null.</summary>
		public static void Destroy(Object obj)
		{
			EngineHost.QueueDestroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
				go.keepOnLoad = true;
		}

		public static Object Instantiate(Object original)
		{
			return EngineHost.Instantiate(original);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)EngineHost.Instantiate(original);
		}

		static bool IsNull(Object o) { return (object)o == null || o.IsDead; }

		public static bool operator ==(Object x, Object y)
		{
			if (IsNull(x) || IsNull(y))
				return IsNull(x) && IsNull(y);
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object other)
		{
			return other == null ? IsDead : (other is Object o && this == o);
		}

		public override int GetHashCode() { return id; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
	}

	public class Component : Object
	{
		GameObject _gameObject;

		public GameObject gameObject { get { return _gameObject; } internal set { _gameObject = value; } }

		public Transform transform { get { return _gameObject.transform; } }

		internal override string GetName() { return _gameObject.name; }
		internal override void SetName(string value) { _gameObject.name = value; }

		internal override bool IsDead { get { return destroyed || _gameObject == null || _gameObject.destroyed; } }

		/// <summary>UI parts live on a RectTransform (adding one to a plain object turns its Transform into one).</summary>
		internal virtual bool NeedsRect { get { return false; } }

		public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.FindComponent<T>();
				if (c != null)
					return c;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) { return _gameObject.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		internal bool isActiveAndEnabled { get { return enabled && !IsDead && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }

		/// <summary>Calls the (any visibility) method of that name after time seconds.</summary>
		public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineHost.AddInvoke(this, methodName, time, repeatRate); }

		public void CancelInvoke(string methodName) { EngineHost.CancelInvoke(this, methodName); }
	}

	public class ScriptableObject : Object
	{
	}

	public class YieldInstruction
	{
	}

	/// <summary>Handle of a running coroutine; yielding it waits until it ends.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal System.Collections.Generic.Stack<IEnumerator> stack = new System.Collections.Generic.Stack<IEnumerator>();
		internal object waitFor;
		internal bool done;
		internal int steppedFrame = -1;
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	/// <summary>Marks a private field that Instantiate copies, like a public one.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
