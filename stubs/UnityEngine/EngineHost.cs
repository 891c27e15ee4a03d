// Part of the stand-in of the Unity engine: the host API (start program and tests) and the frame loop behind it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	/// <summary>
	/// Runs the engine. A frame (Frame): clock, Start of components not started yet, Update, coroutines, Invoke,
	/// animators, LateUpdate, deferred Destroy, then scene loads due. Messages are found by name on the most-derived
	/// type, any visibility; an exception in a script is printed (and kept in Exceptions) and the frame goes on.
	/// </summary>
	public static class EngineHost
	{
		sealed class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float due, rate;
		}

		sealed class PendingLoad
		{
			internal string scene;
			internal AsyncOperation op;
			internal int frame;
		}

		static readonly Assembly engine = typeof(EngineHost).Assembly;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int assetDepth, suspendDepth;
		internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		internal static readonly Dictionary<string, Object> registeredAssets = new Dictionary<string, Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly List<PendingLoad> pendingLoads = new List<PendingLoad>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static bool inFrame;
		static int frameCount;
		static string projectRoot, playerPrefsPath;

		/// <summary>Every AndroidJavaObject.Call as text, e.g. "SetUDPIP(127.0.0.1,5)".</summary>
		public static readonly List<string> AndroidCalls = new List<string>();

		/// <summary>Exceptions thrown by scripts inside messages, coroutines, invokes and pointer handlers (also printed).</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		/// <summary>The folder holding Assets/ (default: searched upward from the current directory, then from the program's).</summary>
		public static string ProjectRoot
		{
			get { return projectRoot ?? (projectRoot = FindRoot()); }
			set { projectRoot = value; }
		}

		/// <summary>The file PlayerPrefs are kept in (default ProjectRoot/PlayerPrefs.txt).</summary>
		public static string PlayerPrefsPath
		{
			get { return playerPrefsPath ?? Path.Combine(ProjectRoot, "PlayerPrefs.txt"); }
			set { playerPrefsPath = value; PlayerPrefs.Forget(); }
		}

		static string FindRoot()
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
					if (Directory.Exists(Path.Combine(d.FullName, "Assets")))
						return d.FullName;
			return Directory.GetCurrentDirectory();
		}

		/// <summary>build creates the scene's root objects; their Awake runs once the whole scene is built.</summary>
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		/// <summary>
		/// What Resources.Load(path) returns as a GameObject: built once on first load as an asset (outside the scene,
		/// no messages run on it; leave its root active), which Instantiate clones.
		/// A path ending in "/*" stands for every path below that folder without a builder of its own (each path its own asset).
		/// </summary>
		public static void RegisterPrefab(string resourcesPath, Func<GameObject> build) { prefabs[resourcesPath] = build; }

		internal static Func<GameObject> PrefabBuilder(string path)
		{
			if (prefabs.TryGetValue(path, out Func<GameObject> build))
				return build;
			for (int i = path.LastIndexOf('/'); i > 0; i = path.LastIndexOf('/', i - 1))
				if (prefabs.TryGetValue(path.Substring(0, i) + "/*", out build))
					return build;
			return null;
		}

		/// <summary>Any other asset Resources.Load(path) returns, e.g. a Texture2D of the map's size.</summary>
		public static void RegisterAsset(string resourcesPath, Object asset) { registeredAssets[resourcesPath] = asset; }

		/// <summary>Makes go and its children lenient like placeholders (missing child paths and engine components made blank on demand).</summary>
		public static void SetLenient(GameObject go, bool lenient)
		{
			go.lenient = lenient;
			foreach (Transform child in go.transform.children)
				SetLenient(child.gameObject, lenient);
		}

		/// <summary>Root objects of the scene, in creation order.</summary>
		public static GameObject[] Roots()
		{
			List<GameObject> roots = new List<GameObject>();
			foreach (GameObject go in objects)
				if (!go.isAsset && !go.destroyed && go.components.Count > 0 && go.transform.parentT == null)
					roots.Add(go);
			return roots.ToArray();
		}

		public static void SetPointer(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }

		public static void PointerDown(GameObject go) { Send<IPointerDownHandler>(go, (h, e) => h.OnPointerDown(e)); }

		public static void PointerUp(GameObject go) { Send<IPointerUpHandler>(go, (h, e) => h.OnPointerUp(e)); }

		/// <summary>Click handlers of the object (or nearest ancestor having one), Button.onClick included.</summary>
		public static void Click(GameObject go) { Send<IPointerClickHandler>(go, (h, e) => h.OnPointerClick(e)); }

		static void Send<H>(GameObject go, Action<H, PointerEventData> call)
		{
			if (go == null || !go.activeInHierarchy)
				return;
			PointerEventData data = new PointerEventData(Input.mousePosition);
			for (Transform t = go.transform; t != null; t = t.parent)
				foreach (Component c in t.gameObject.components.ToArray())
					if (c is ICanvasRaycastFilter f && (!(c is Behaviour b) || b.isActiveAndEnabled) && !f.IsRaycastLocationValid(data.position, Camera.main))
						return;
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				List<H> handlers = new List<H>();
				foreach (Component c in t.gameObject.components)
					if (c is H h && (!(c is Behaviour b) || b.isActiveAndEnabled))
						handlers.Add(h);
				if (handlers.Count == 0)
					continue;
				foreach (H h in handlers)
					Guard(() => call(h, data));
				return;
			}
		}

		/// <summary>Advances the clock by deltaTime seconds and runs one frame.</summary>
		public static void Frame(float deltaTime)
		{
			inFrame = true;
			frameCount++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (!go.isAsset && !go.destroyed)
					foreach (Component c in go.components)
						if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed)
							live.Add(mb);
			foreach (MonoBehaviour b in live)
			{
				if (!b.started && b.isActiveAndEnabled)
				{
					b.started = true;
					if (Call(b, "Start") is IEnumerator routine)
						StartCoroutine(b, routine);
				}
			}
			foreach (MonoBehaviour b in live)
				if (b.started && b.isActiveAndEnabled)
					Call(b, "Update");
			RunCoroutines();
			RunInvokes();
			foreach (GameObject go in objects.ToArray())
				if (!go.isAsset && !go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is Animator a && a.enabled && !a.destroyed)
							a.Step(Time.deltaTime);
			foreach (MonoBehaviour b in live)
				if (b.started && b.isActiveAndEnabled)
					Call(b, "LateUpdate");
			FlushDestroys();
			foreach (PendingLoad load in pendingLoads.ToArray())
			{
				if (load.op != null && load.frame >= frameCount)
					continue;
				pendingLoads.Remove(load);
				LoadNow(load.scene);
				if (load.op != null)
					load.op.isDone = true;
				FlushDestroys();
			}
			inFrame = false;
		}

		/// <summary>Destroys every object (OnDestroy runs), clears scenes, prefabs, assets, timers, coroutines, AndroidCalls and
		/// Exceptions. Time.time goes on, as in one process of the game: statics of the game that hold times stay valid.</summary>
		public static void Reset()
		{
			inFrame = false;
			assetDepth = suspendDepth = 0;
			foreach (GameObject root in Roots())
				DestroyTree(root);
			foreach (GameObject go in objects.ToArray())
				MarkDestroyed(go);
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingDestroy.Clear();
			pendingLoads.Clear();
			scenes.Clear();
			prefabs.Clear();
			registeredAssets.Clear();
			Resources.loaded.Clear();
			Time.deltaTime = 0;
			Time.timeScale = 1f;
			frameCount = 0;
			Input.mousePosition = Vector3.zero;
			PlayerPrefs.Forget();
			lock (AndroidCalls)
				AndroidCalls.Clear();
			Exceptions.Clear();
		}

		// ---- internals used by the engine types ----

		internal static void Report(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			Exceptions.Add(e);
			Debug.LogError(e);
		}

		internal static void Guard(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Report(e);
			}
		}

		internal static string DecodeText(byte[] data)
		{
			int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
			return Encoding.UTF8.GetString(data, skip, data.Length - skip);
		}

		static MethodInfo FindMessage(Type type, string name)
		{
			if (messages.TryGetValue((type, name), out MethodInfo m))
				return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			messages[(type, name)] = m;
			return m;
		}

		/// <summary>Calls the parameterless method of that name (most-derived declaration, any visibility) if there is one.</summary>
		static object Call(MonoBehaviour b, string name)
		{
			MethodInfo m = FindMessage(b.GetType(), name);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(b, null);
			}
			catch (Exception e)
			{
				Report(e);
				return null;
			}
		}

		internal static GameObject NewBlank(string name, bool asAsset)
		{
			GameObject go = new GameObject(name);
			go.isAsset = asAsset;
			go.lenient = true;
			go.UseRectTransform();
			return go;
		}

		internal static GameObject BuildAsset(Func<GameObject> build)
		{
			assetDepth++;
			suspendDepth++;
			try
			{
				return build();
			}
			finally
			{
				assetDepth--;
				suspendDepth--;
			}
		}

		/// <summary>Runs Awake of the components not awake yet in go's subtree, if go is active in the scene.</summary>
		internal static void Awaken(GameObject go)
		{
			if (suspendDepth > 0 || go.isAsset || go.destroyed || !go.activeInHierarchy)
				return;
			AwakenTree(go.transform);
		}

		static void AwakenTree(Transform t)
		{
			GameObject go = t.gameObject;
			foreach (Component c in go.components.ToArray())
			{
				if (!go.activeInHierarchy || go.destroyed)
					return;
				if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed)
				{
					mb.awoken = true;
					Call(mb, "Awake");
				}
			}
			foreach (Transform child in t.children.ToArray())
				if (child.gameObject.activeSelfFlag)
					AwakenTree(child);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner };
			if (routine == null)
				return co;
			co.stack.Push(routine);
			Step(co);
			if (!co.done)
				coroutines.Add(co);
			return co;
		}

		/// <summary>Runs to the next yield: null (or anything else) waits a frame, WWW/AsyncOperation until done, Coroutine until it ends, IEnumerator runs nested.</summary>
		static void Step(Coroutine co)
		{
			co.steppedFrame = frameCount;
			co.waitFor = null;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Report(e);
					break;
				}
				if (!moved)
				{
					co.stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator nested)
				{
					co.stack.Push(nested);
					continue;
				}
				co.waitFor = top.Current;
				return;
			}
			co.done = true;
			co.stack.Clear();
		}

		static bool Ready(object waitFor)
		{
			if (waitFor is WWW www)
				return www.isDone;
			if (waitFor is AsyncOperation op)
				return op.isDone;
			if (waitFor is Coroutine co)
				return co.done;
			return true;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.owner.IsDead)
					co.done = true;
				if (!co.done && co.steppedFrame != frameCount && co.owner.gameObject.activeInHierarchy && Ready(co.waitFor))
					Step(co);
				if (co.done)
					coroutines.Remove(co);
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
		{
			invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => ReferenceEquals(i.owner, owner) && i.method == method);
		}

		static void RunInvokes()
		{
			foreach (Invocation inv in invokes.ToArray())
			{
				if (!invokes.Contains(inv))
					continue;
				if (inv.owner.IsDead)
				{
					invokes.Remove(inv);
					continue;
				}
				if (Time.time < inv.due)
					continue;
				if (inv.rate < 0)
					invokes.Remove(inv);
				else
					inv.due = inv.rate > 0 ? inv.due + inv.rate : Time.time;
				if (FindMessage(inv.owner.GetType(), inv.method) == null)
					Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
				else
					Call(inv.owner, inv.method);
			}
		}

		internal static void QueueDestroy(Object obj)
		{
			if ((object)obj != null)
				pendingDestroy.Add(obj);
		}

		static void FlushDestroys()
		{
			while (pendingDestroy.Count > 0)
			{
				Object[] batch = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object obj in batch)
				{
					if (obj.IsDead)
						continue;
					if (obj is GameObject go)
						DestroyTree(go);
					else if (obj is Component c)
						DestroyComponent(c);
					else
						obj.destroyed = true;
				}
			}
		}

		static void Collect(Transform t, List<GameObject> list)
		{
			list.Add(t.gameObject);
			foreach (Transform child in t.children)
				Collect(child, list);
		}

		static void DestroyTree(GameObject go)
		{
			if (go.destroyed)
				return;
			List<GameObject> tree = new List<GameObject>();
			Collect(go.transform, tree);
			foreach (GameObject g in tree)
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed)
						Call(mb, "OnDestroy");
			Transform parent = go.transform.parentT;
			if (parent != null)
				parent.children.Remove(go.transform);
			tree.Clear();
			Collect(go.transform, tree);
			foreach (GameObject g in tree)
				MarkDestroyed(g);
			objects.RemoveAll(g => g.destroyed);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c is Transform)
				return;
			if (c is MonoBehaviour mb && mb.awoken)
				Call(mb, "OnDestroy");
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		internal static bool RequestLoad(string scene, AsyncOperation op)
		{
			if (!scenes.ContainsKey(scene))
			{
				Debug.LogError("Scene '" + scene + "' couldn't be loaded because it has not been registered");
				return false;
			}
			if (op == null && !inFrame)
				LoadNow(scene);
			else
				pendingLoads.Add(new PendingLoad { scene = scene, op = op, frame = frameCount });
			return true;
		}

		static void LoadNow(string scene)
		{
			foreach (GameObject root in Roots())
				if (!root.keepOnLoad)
					DestroyTree(root);
			suspendDepth++;
			try
			{
				scenes[scene]();
			}
			catch (Exception e)
			{
				Report(e);
			}
			finally
			{
				suspendDepth--;
			}
			foreach (GameObject root in Roots())
				Awaken(root);
		}

		/// <summary>Deep clone: components keep their types; engine components copy their data; scripts are built with their
		/// constructor and get their public and [SerializeField] fields (references into the clone remapped); then Awake.</summary>
		internal static Object Instantiate(Object original)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
				return original.CloneMemberwise();
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Component> pairs = new List<Component>();
			GameObject clone;
			suspendDepth++;
			try
			{
				clone = CloneTree(src, null, map, pairs);
				clone.name = src.name + "(Clone)";
				for (int i = 0; i < pairs.Count; i += 2)
					CopyData(pairs[i], pairs[i + 1], map);
			}
			finally
			{
				suspendDepth--;
			}
			Awaken(clone);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> pairs)
		{
			GameObject go = new GameObject(src.name, false);
			go.layer = src.layer;
			go.lenient = src.lenient;
			go.activeSelfFlag = src.activeSelfFlag;
			map[src] = go;
			foreach (Component c in src.components)
			{
				if (c.destroyed)
					continue;
				Component n;
				if (c is Transform t)
				{
					Transform nt = t is RectTransform r ? new RectTransform { sizeDelta = r.sizeDelta, pivot = r.pivot } : new Transform();
					nt.CopyLocal(t);
					n = nt;
				}
				else if (c.GetType().Assembly == engine)
				{
					n = (Component)c.CloneMemberwise();
				}
				else
				{
					n = (Component)Activator.CreateInstance(c.GetType(), true);
				}
				go.Attach(n);
				map[c] = n;
				pairs.Add(c);
				pairs.Add(n);
			}
			if (parent != null)
			{
				go.transform.parentT = parent;
				parent.children.Add(go.transform);
			}
			foreach (Transform child in src.transform.children.ToArray())
				if (!child.gameObject.destroyed)
					CloneTree(child.gameObject, go.transform, map, pairs);
			return go;
		}

		static void CopyData(Component src, Component dst, Dictionary<Object, Object> map)
		{
			if (dst is Behaviour b)
				b.enabled = ((Behaviour)src).enabled;
			if (dst is MonoBehaviour mb)
				mb.awoken = mb.started = false;
			if (dst is UI.Button button)
				button.onClick = new UI.Button.ButtonClickedEvent();
			if (dst is Animator animator)
				animator.CloneFrom((Animator)src);
			for (Type t = src.GetType(); t != null && t.Assembly != engine; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || typeof(Delegate).IsAssignableFrom(f.FieldType))
						continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField)))
						continue;
					object v = f.GetValue(src);
					if (v is Object o && map.TryGetValue(o, out Object mapped))
						v = mapped;
					f.SetValue(dst, v);
				}
			}
		}
	}
}
