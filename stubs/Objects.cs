// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour, the
// RequireComponent attribute and the things a coroutine can wait on. The frame loop that drives
// them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Base of everything the engine owns. A destroyed object compares equal to null and is false in
	/// <c>if (obj)</c>, as in Unity.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public Object()
		{
			Engine.Track(this);
		}

		/// <summary>The object's name; for a component, the name of its GameObject.</summary>
		public string name
		{
			get
			{
				Component c = this as Component;
				if (c != null && !ReferenceEquals(c.go, null)) return c.go.name;
				return objectName;
			}
			set
			{
				Component c = this as Component;
				if (c != null && !ReferenceEquals(c.go, null)) c.go.name = value;
				else objectName = value;
			}
		}

		internal Object CloneShallow()
		{
			return (Object)MemberwiseClone();
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			if (other != null && !(other is Object)) return false;
			return this == (other as Object);
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		/// <summary>Copies original (a GameObject with its whole tree, or a component with its GameObject's
		/// tree) and places the copy's root at position/rotation. Returns the copy of original.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Instantiate(original, position, rotation);
		}

		/// <summary>Destroys obj at the end of the current frame.</summary>
		public static void Destroy(Object obj)
		{
			Engine.ScheduleDestroy(obj, 0f);
		}

		/// <summary>Destroys obj once t more seconds of scaled time have passed.</summary>
		public static void Destroy(Object obj, float t)
		{
			Engine.ScheduleDestroy(obj, t);
		}

		/// <summary>Keeps the object (and its tree) alive across scene loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			Component c = target as Component;
			if (c != null) go = c.go;
			if (!ReferenceEquals(go, null)) go.keepOnLoad = true;
		}

		/// <summary>The live components (or GameObjects) of that type on active scene objects.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.FindObjectsOfType(type).ToArray();
		}
	}

	/// <summary>A node of the scene: a name, a tag, an active flag, a Transform and components.</summary>
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal Transform transformComponent;
		internal bool activeFlag = true;
		internal bool assetMark;
		internal bool keepOnLoad;
		string tagName = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			transformComponent = new Transform();
			transformComponent.go = this;
			components.Add(transformComponent);
			Engine.AddGameObject(this);
		}

		public Transform transform
		{
			get { return transformComponent; }
		}

		public string tag
		{
			get { return tagName; }
			set { tagName = value; }
		}

		public bool activeSelf
		{
			get { return activeFlag; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !activeFlag) return false;
				Transform p = transformComponent.parentTransform;
				return ReferenceEquals(p, null) || p.go.activeInHierarchy;
			}
		}

		/// <summary>True for a prefab (an asset) or anything under one.</summary>
		internal bool IsAsset
		{
			get
			{
				for (Transform t = transformComponent; !ReferenceEquals(t, null); t = t.parentTransform)
					if (t.go.assetMark) return true;
				return false;
			}
		}

		internal bool KeptOnLoad
		{
			get
			{
				for (Transform t = transformComponent; !ReferenceEquals(t, null); t = t.parentTransform)
					if (t.go.keepOnLoad) return true;
				return false;
			}
		}

		public void SetActive(bool value)
		{
			if (activeFlag == value) return;
			bool was = activeInHierarchy;
			activeFlag = value;
			if (!was && activeInHierarchy) Engine.ActivateTree(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>Adds a component of that type, first adding what its RequireComponent attributes ask for.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (req.type != null && GetComponent(req.type) == null) AddComponent(req.type);
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			Behaviour b = c as Behaviour;
			if (b != null) Engine.ComponentAdded(b);
			return c;
		}

		/// <summary>The first component assignable to T, else null.</summary>
		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		/// <summary>The first live, active scene object with that name (prefabs excluded), else null.</summary>
		public static GameObject Find(string name)
		{
			return Engine.FindActive(name);
		}
	}

	/// <summary>Something attached to a GameObject.</summary>
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject
		{
			get { return go; }
		}

		public Transform transform
		{
			get { return go.transformComponent; }
		}

		public string tag
		{
			get { return go.tag; }
			set { go.tag = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return go.GetComponent<T>();
		}

		/// <summary>Legacy shortcut: the GameObject's AudioSource.</summary>
		public AudioSource audio
		{
			get { return go.GetComponent<AudioSource>(); }
		}

		/// <summary>Legacy shortcut: the GameObject's Rigidbody.</summary>
		public Rigidbody rigidbody
		{
			get { return go.GetComponent<Rigidbody>(); }
		}
	}

	/// <summary>A component that can be switched on and off.</summary>
	public class Behaviour : Component
	{
		bool enabledFlag = true;
		internal bool awoken;
		internal bool started;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				if (value && awoken && !destroyed && !ReferenceEquals(go, null) && go.activeInHierarchy)
					Engine.SendMessage(this, "OnEnable");
			}
		}
	}

	/// <summary>Base of the game's scripts. Messages (Awake, Start, Update, ...) are found by name.</summary>
	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine now up to its first yield; the engine resumes it in later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		/// <summary>Writes "log " + message.</summary>
		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	/// <summary>Asks AddComponent to add a component of that type first when the object has none.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}

	/// <summary>Base of the things a coroutine can yield to wait on.</summary>
	public class YieldInstruction
	{
	}

	/// <summary>A running coroutine; a coroutine that yields it waits until it has finished.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal object waitingOn;
		internal int yieldFrame;
		internal float resumeTime;

		internal Coroutine()
		{
		}
	}

	/// <summary>Waits that many seconds of scaled time.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>A scene load in progress (Application.LoadLevelAsync): progress rises by 0.25 a frame;
	/// at 1 it is done and the scene loads at the end of that frame.</summary>
	public class AsyncOperation : YieldInstruction
	{
		internal string level;
		internal int startFrame;
		float progressValue;
		bool done;

		internal AsyncOperation()
		{
		}

		public float progress
		{
			get { return progressValue; }
		}

		public bool isDone
		{
			get { return done; }
		}

		/// <summary>One frame of loading; returns true when this step finished it.</summary>
		internal bool Step()
		{
			if (done) return false;
			progressValue = Math.Min(1f, progressValue + 0.25f);
			if (progressValue >= 1f) done = true;
			return done;
		}
	}
}
