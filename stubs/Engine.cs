// Stand-in for the Unity engine: the player's frame loop and object bookkeeping (scenes, messages,
// coroutines, destroys, scene loads, Instantiate), plus Time and Debug. Engine is this stand-in's
// own class: it is what the host and the tests drive in place of the Unity player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The player: builds scenes with the host's builders, runs frames, passes input on and keeps the log.
	/// Frame order: Start (for every behaviour not started yet, all before any Update), FixedUpdate,
	/// physics, Update, coroutines, OnGUI, pending Destroys, then a pending scene load.
	/// </summary>
	public static class Engine
	{
		/// <summary>Application.persistentDataPath; the PlayerPrefs file (prefs.txt) lives here.</summary>
		public static string DataPath = Path.GetFullPath("playerdata");
		/// <summary>Unscaled length of one frame in seconds.</summary>
		public static float FrameStep = 1 / 30f;
		/// <summary>Each log line goes here too.</summary>
		public static Action<string> Output = Console.WriteLine;
		/// <summary>Every line written since the last Reset.</summary>
		public static List<string> Log = new List<string>();
		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly HashSet<Object> everything = new HashSet<Object>(ReferenceEqualityComparer.Instance);
		static readonly List<Behaviour> pendingAwake = new List<Behaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
		static readonly List<Action> endOfFrame = new List<Action>();
		static readonly HashSet<string> reported = new HashSet<string>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool building;
		static string pendingLoad;

		internal static string loadedLevel = "";
		internal static int frameCount;
		internal static float time;
		internal static float frameDelta;
		internal static float timeScale = 1f;

		// Input: what the host asked for the next frame, and what the current frame sees.
		static bool nextTouch;
		static Vector2 nextTouchPosition;
		static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		static readonly HashSet<string> nextGui = new HashSet<string>();
		internal static bool touching;
		internal static Vector2 touchPosition;
		internal static Vector3 mousePosition;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static readonly HashSet<string> guiPressed = new HashSet<string>();

		/// <summary>Forgets every object (each one then == null), pending load and destroy, coroutine,
		/// input and log; timeScale 1, loadedLevelName "", PlayerPrefs re-read from DataPath on next use,
		/// QuitRequested false. The scene registry is kept.</summary>
		public static void Reset()
		{
			foreach (Object o in everything) o.destroyed = true;
			everything.Clear();
			objects.Clear();
			pendingAwake.Clear();
			coroutines.Clear();
			destroys.Clear();
			asyncLoads.Clear();
			endOfFrame.Clear();
			reported.Clear();
			building = false;
			pendingLoad = null;
			loadedLevel = "";
			frameCount = 0;
			time = 0f;
			timeScale = 1f;
			frameDelta = FrameStep;
			nextTouch = false;
			nextKeys.Clear();
			nextGui.Clear();
			touching = false;
			keys.Clear();
			guiPressed.Clear();
			mousePosition = Vector3.zero;
			Log.Clear();
			QuitRequested = false;
			PlayerPrefs.DropCache();
			Screen.width = 800;
			Screen.height = 480;
			RenderSettings.skybox = null;
		}

		/// <summary>Appends the line to Log and passes it to Output.</summary>
		public static void Write(string line)
		{
			Log.Add(line);
			if (Output != null) Output(line);
		}

		/// <summary>The builder makes the scene's objects; LoadScene and Application.LoadLevel run it.</summary>
		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>Loads the scene at once: drops the scene's objects (not DontDestroyOnLoad ones), sets
		/// loadedLevelName, writes "scene NAME", runs the builder (an unknown name gives an empty scene),
		/// then calls Awake and OnEnable on what it made.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && ReferenceEquals(go.transformComponent.parentTransform, null) && !go.keepOnLoad)
					DestroyTree(go);
			}
			Sweep();
			pendingLoad = null;
			loadedLevel = name;
			Write("scene " + name);
			Action build;
			scenes.TryGetValue(name, out build);
			pendingAwake.Clear();
			building = true;
			try
			{
				if (build != null) build();
			}
			finally
			{
				building = false;
			}
			Behaviour[] made = pendingAwake.ToArray();
			pendingAwake.Clear();
			foreach (Behaviour b in made)
			{
				if (!b.awoken) AwakeBehaviour(b);
			}
		}

		/// <summary>Runs one frame.</summary>
		public static void Frame()
		{
			frameCount++;
			frameDelta = FrameStep * timeScale;
			time += frameDelta;

			touching = nextTouch;
			touchPosition = nextTouchPosition;
			if (touching) mousePosition = new Vector3(touchPosition.x, touchPosition.y, 0f);
			nextTouch = false;
			keys.Clear();
			keys.UnionWith(nextKeys);
			nextKeys.Clear();
			guiPressed.Clear();
			guiPressed.UnionWith(nextGui);
			nextGui.Clear();

			foreach (AsyncOperation op in asyncLoads.ToArray())
			{
				if (op.startFrame < frameCount) op.Step();
			}

			List<MonoBehaviour> toStart = new List<MonoBehaviour>();
			foreach (MonoBehaviour b in LiveBehaviours())
			{
				if (b.awoken && !b.started && b.enabled) toStart.Add(b);
			}
			foreach (MonoBehaviour b in toStart)
			{
				if (b.started || !Runs(b)) continue;
				b.started = true;
				IEnumerator routine = SendMessage(b, "Start") as IEnumerator;
				if (routine != null) StartCoroutine(b, routine);
			}

			Broadcast("FixedUpdate");
			StepPhysics();
			Broadcast("Update");
			RunCoroutines();
			Broadcast("OnGUI");
			foreach (Action a in endOfFrame.ToArray()) a();
			endOfFrame.Clear();
			RunDestroys();
			RunLoad();

			touching = false;
			keys.Clear();
			guiPressed.Clear();
		}

		/// <summary>Runs the action at the end of this frame, after OnGUI.</summary>
		internal static void AtEndOfFrame(Action action)
		{
			endOfFrame.Add(action);
		}

		/// <summary>Runs n frames.</summary>
		public static void Frames(int n)
		{
			for (int i = 0; i < n; i++) Frame();
		}

		/// <summary>Next frame: one touch at (x, y) in phase Began, mouse button 0 down, mousePosition = (x, y).</summary>
		public static void Tap(float x, float y)
		{
			nextTouch = true;
			nextTouchPosition = new Vector2(x, y);
		}

		/// <summary>Next frame: GetKey and GetKeyDown are true for key.</summary>
		public static void Key(KeyCode key)
		{
			nextKeys.Add(key);
		}

		/// <summary>Next frame: GUI.Button with that text returns true.</summary>
		public static void PressGui(string label)
		{
			nextGui.Add(label);
		}

		/// <summary>Sends OnApplicationPause(paused) to every live behaviour.</summary>
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour b in LiveBehaviours())
			{
				if (b.awoken && b.enabled && Runs(b)) SendMessage(b, "OnApplicationPause", paused);
			}
		}

		/// <summary>The first live scene object with that name, active or not (prefabs excluded).</summary>
		public static GameObject FindAny(string name)
		{
			foreach (GameObject go in objects)
			{
				if (!go.destroyed && go.name == name && !go.IsAsset) return go;
			}
			return null;
		}

		/// <summary>Marks a GameObject (or a component's GameObject) and everything under it, now and
		/// later, as an asset: not in the scene, not found, not run. Instantiate makes live copies.</summary>
		public static T Prefab<T>(T obj) where T : Object
		{
			GameObject go = obj as GameObject;
			Component c = obj as Component;
			if (c != null) go = c.go;
			if (!ReferenceEquals(go, null)) go.assetMark = true;
			return obj;
		}

		// ---- bookkeeping used by the other stand-in classes ----

		internal static void Track(Object o)
		{
			everything.Add(o);
		}

		internal static void AddGameObject(GameObject go)
		{
			objects.Add(go);
		}

		internal static GameObject FindActive(string name)
		{
			foreach (GameObject go in objects)
			{
				if (!go.destroyed && go.name == name && go.activeInHierarchy && !go.IsAsset) return go;
			}
			return null;
		}

		internal static List<Object> FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in objects)
			{
				if (go.destroyed || !go.activeInHierarchy || go.IsAsset) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components)
				{
					if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
				}
			}
			return found;
		}

		/// <summary>The live components of type T on active scene objects, in creation order.</summary>
		internal static List<T> Active<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in objects)
			{
				if (go.destroyed || !go.activeInHierarchy || go.IsAsset) continue;
				foreach (Component c in go.components)
				{
					T t = c as T;
					if (t != null && !t.destroyed) found.Add(t);
				}
			}
			return found;
		}

		internal static void ComponentAdded(Behaviour b)
		{
			if (building) pendingAwake.Add(b);
			else AwakeBehaviour(b);
		}

		/// <summary>Awake (once) and OnEnable for a behaviour whose object is active.</summary>
		static void AwakeBehaviour(Behaviour b)
		{
			if (b.destroyed || ReferenceEquals(b.go, null) || !b.go.activeInHierarchy || b.go.IsAsset) return;
			if (!b.awoken)
			{
				b.awoken = true;
				SendMessage(b, "Awake");
			}
			if (b.enabled && !b.destroyed && b.go.activeInHierarchy) SendMessage(b, "OnEnable");
		}

		/// <summary>An object became active in the hierarchy: Awake/OnEnable down its tree.</summary>
		internal static void ActivateTree(GameObject go)
		{
			if (building || !go.activeInHierarchy || go.IsAsset) return;
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null) AwakeBehaviour(b);
			}
			foreach (Transform child in go.transformComponent.children.ToArray())
			{
				if (child.go.activeFlag) ActivateTree(child.go);
			}
		}

		static IEnumerable<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
			{
				if (go.destroyed || !go.activeInHierarchy || go.IsAsset) continue;
				foreach (Component c in go.components)
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && !b.destroyed) list.Add(b);
				}
			}
			return list;
		}

		static bool Runs(Behaviour b)
		{
			return !b.destroyed && b.enabled && b.go.activeInHierarchy && !b.go.IsAsset;
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in LiveBehaviours())
			{
				if (b.started && Runs(b)) SendMessage(b, message);
			}
		}

		/// <summary>Calls the named method (public or private, also inherited) on a MonoBehaviour if it has
		/// one. An exception is written to the log once per distinct text and swallowed.</summary>
		internal static object SendMessage(Behaviour b, string message, params object[] args)
		{
			if (!(b is MonoBehaviour)) return null;
			MethodInfo m = FindMethod(b.GetType(), message, args.Length);
			if (m == null) return null;
			try
			{
				return m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException ?? e, b.GetType().Name + "." + message);
			}
			catch (ArgumentException e)
			{
				Report(e, b.GetType().Name + "." + message);
			}
			return null;
		}

		static MethodInfo FindMethod(Type type, string name, int argc)
		{
			(Type, string, int) key = (type, name, argc);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == argc)
					{
						found = m;
						break;
					}
				}
			}
			methods[key] = found;
			return found;
		}

		/// <summary>Writes "exception TYPE: MESSAGE in WHERE" once per distinct text.</summary>
		internal static void Report(Exception e, string where)
		{
			string line = "exception " + e.GetType().Name + ": " + e.Message + " in " + where;
			if (reported.Add(line)) Write(line);
		}

		// ---- physics ----

		static void StepPhysics()
		{
			float dt = frameDelta;
			foreach (Rigidbody rb in Active<Rigidbody>())
			{
				Vector3 v = rb.velocity;
				if (rb.useGravity) v.y -= 9.81f * dt;
				rb.velocity = v;
				rb.transform.position = rb.transform.position + v * dt;
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.routine = routine;
			if (routine == null)
			{
				c.done = true;
				return c;
			}
			Advance(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Report(e, c.owner.GetType().Name + "." + RoutineName(c.routine));
				more = false;
			}
			if (!more)
			{
				c.done = true;
				return;
			}
			c.waitingOn = c.routine.Current;
			c.yieldFrame = frameCount;
			WaitForSeconds w = c.waitingOn as WaitForSeconds;
			if (w != null) c.resumeTime = time + w.seconds;
		}

		static string RoutineName(IEnumerator routine)
		{
			string n = routine.GetType().Name;
			int open = n.IndexOf('<'), close = n.IndexOf('>');
			if (open >= 0 && close > open) return n.Substring(open + 1, close - open - 1);
			return n;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (!c.owner || !c.owner.go.activeInHierarchy || c.owner.go.IsAsset)
				{
					c.done = true;
					continue;
				}
				if (frameCount <= c.yieldFrame) continue;
				object w = c.waitingOn;
				if (w is WaitForSeconds && time < c.resumeTime - 1e-5f) continue;
				if (w is AsyncOperation && !((AsyncOperation)w).isDone) continue;
				if (w is Coroutine && !((Coroutine)w).done) continue;
				Advance(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---- destroy ----

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			destroys.Add(new KeyValuePair<Object, float>(obj, time + delay));
		}

		static void RunDestroys()
		{
			if (destroys.Count == 0) return;
			KeyValuePair<Object, float>[] all = destroys.ToArray();
			destroys.Clear();
			foreach (KeyValuePair<Object, float> d in all)
			{
				if (d.Value <= time + 1e-5f) DestroyNow(d.Key);
				else if (!d.Key.destroyed) destroys.Add(d);
			}
			Sweep();
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (!ReferenceEquals(go, null))
			{
				Transform parent = go.transformComponent.parentTransform;
				if (!ReferenceEquals(parent, null)) parent.RemoveChild(go.transformComponent);
				DestroyTree(go);
				return;
			}
			if (o is Transform) return;
			Component c = o as Component;
			if (c != null && !ReferenceEquals(c.go, null))
			{
				c.go.components.RemoveAll(x => ReferenceEquals(x, c));
			}
			o.destroyed = true;
			everything.Remove(o);
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.transformComponent.children.ToArray()) DestroyTree(child.go);
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				everything.Remove(c);
			}
			go.destroyed = true;
			everything.Remove(go);
		}

		static void Sweep()
		{
			objects.RemoveAll(g => g.destroyed);
			coroutines.RemoveAll(c => c.done || !c.owner);
			destroys.RemoveAll(d => d.Key.destroyed);
		}

		// ---- scene loads ----

		internal static void RequestLoad(string level)
		{
			pendingLoad = level;
		}

		internal static AsyncOperation RequestLoadAsync(string level)
		{
			AsyncOperation op = new AsyncOperation();
			op.level = level;
			op.startFrame = frameCount;
			asyncLoads.Add(op);
			return op;
		}

		static void RunLoad()
		{
			string level = pendingLoad;
			foreach (AsyncOperation op in asyncLoads)
			{
				if (level == null && op.isDone) level = op.level;
			}
			asyncLoads.RemoveAll(op => op.isDone);
			if (level != null) LoadScene(level);
		}

		// ---- Instantiate ----

		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject root = original as GameObject;
			Component comp = original as Component;
			if (comp != null) root = comp.go;
			if (ReferenceEquals(root, null))
			{
				Object copy = original.CloneShallow();
				copy.destroyed = false;
				Track(copy);
				return copy;
			}

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<GameObject> sources = new List<GameObject>();
			Collect(root, sources);
			List<Object> copies = new List<Object>();
			foreach (GameObject g in sources)
			{
				GameObject cg = (GameObject)g.CloneShallow();
				cg.destroyed = false;
				cg.assetMark = false;
				cg.keepOnLoad = false;
				map[g] = cg;
				copies.Add(cg);
				foreach (Component c in g.components)
				{
					if (c.destroyed) continue;
					Component cc = (Component)c.CloneShallow();
					Behaviour cb = cc as Behaviour;
					if (cb != null)
					{
						cb.awoken = false;
						cb.started = false;
					}
					map[c] = cc;
					copies.Add(cc);
				}
			}
			foreach (Object o in copies) RemapFields(o, map);
			foreach (GameObject g in sources)
			{
				GameObject cg = (GameObject)map[g];
				cg.components = new List<Component>();
				foreach (Component c in g.components)
				{
					if (!c.destroyed) cg.components.Add((Component)map[c]);
				}
				cg.transformComponent = (Transform)map[g.transformComponent];
				Transform ct = cg.transformComponent;
				ct.children = new List<Transform>();
				foreach (Transform child in g.transformComponent.children)
				{
					if (!child.go.destroyed) ct.children.Add((Transform)map[child]);
				}
			}
			GameObject rootCopy = (GameObject)map[root];
			rootCopy.transformComponent.parentTransform = null;
			rootCopy.transformComponent.localPosition = position;
			rootCopy.transformComponent.localRotationValue = rotation;

			List<Behaviour> behaviours = new List<Behaviour>();
			foreach (Object o in copies)
			{
				Track(o);
				GameObject g = o as GameObject;
				if (!ReferenceEquals(g, null)) objects.Add(g);
				Behaviour b = o as Behaviour;
				if (b != null) behaviours.Add(b);
			}
			if (building) pendingAwake.AddRange(behaviours);
			else ActivateTree(rootCopy);
			return (Object)map[original];
		}

		static void Collect(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform child in go.transformComponent.children)
			{
				if (!child.go.destroyed) Collect(child.go, into);
			}
		}

		/// <summary>Points every field (public or private, also in base classes) that refers into the copied
		/// tree at the copy; arrays, lists and dictionaries are copied so the copy does not share them.</summary>
		static void RemapFields(object obj, Dictionary<object, object> map)
		{
			for (Type t = obj.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(obj);
					object copy = CopyValue(value, map);
					if (!ReferenceEquals(copy, value)) f.SetValue(obj, copy);
				}
			}
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (ReferenceEquals(value, null) || value is string) return value;
			object mapped;
			if (value is Object) return map.TryGetValue(value, out mapped) ? mapped : value;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				if (array.Rank == 1 && !array.GetType().GetElementType().IsValueType)
				{
					for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(copy.GetValue(i), map), i);
				}
				return copy;
			}
			Delegate d = value as Delegate;
			if (d != null)
			{
				Delegate result = null;
				foreach (Delegate part in d.GetInvocationList())
				{
					Delegate p = part;
					if (part.Target != null && map.TryGetValue(part.Target, out mapped))
						p = Delegate.CreateDelegate(part.GetType(), mapped, part.Method);
					result = Delegate.Combine(result, p);
				}
				return result;
			}
			Type type = value.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value) list.Add(CopyValue(item, map));
				return list;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
			{
				IDictionary dict = (IDictionary)Activator.CreateInstance(type);
				foreach (DictionaryEntry e in (IDictionary)value) dict[e.Key] = CopyValue(e.Value, map);
				return dict;
			}
			return value;
		}
	}

	/// <summary>Frame time. deltaTime is the host's frame step times timeScale, fixed for the frame.</summary>
	public static class Time
	{
		public static float deltaTime
		{
			get { return Engine.frameCount == 0 ? Engine.FrameStep * Engine.timeScale : Engine.frameDelta; }
		}

		public static float unscaledDeltaTime
		{
			get { return Engine.FrameStep; }
		}

		public static float timeScale
		{
			get { return Engine.timeScale; }
			set { Engine.timeScale = value; }
		}

		/// <summary>Scaled seconds since Engine.Reset.</summary>
		public static float time
		{
			get { return Engine.time; }
		}
	}

	/// <summary>Debug.Log writes "log " + message.</summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Write("log " + (message == null ? "Null" : message.ToString()));
		}
	}
}
