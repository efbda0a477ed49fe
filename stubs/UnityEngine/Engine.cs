// Stand-in for the Unity engine's core (UnityEngine): objects and components, the frame loop, scaled
// time with coroutines and Invoke, scenes built by the builders that a host registers, PlayerPrefs and
// the log. It is not Unity: nothing is drawn, and only what the game's scripts call is here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's handle on the stand-in: scenes, frames and the objects alive.</summary>
	public static class Engine
	{
		public const float fixedStep = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static int frameCount;
		public static int loads;
		internal static double clock;
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static object pendingLevel;
		internal static bool loading;
		static readonly List<Routine> routines = new List<Routine>();
		static List<Action> later = new List<Action>();
		static readonly List<KeyValuePair<GameObject, double>> doomed = new List<KeyValuePair<GameObject, double>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void AddScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		/// <summary>Ends every object and timer, as a new start of the game would find it.</summary>
		public static void Reset()
		{
			foreach (var go in objects.ToArray()) Kill(go);
			routines.Clear();
			later.Clear();
			doomed.Clear();
			pendingLevel = null;
			quit = false;
			Time.timeScale = 1;
			clock = 0;
			Input.Reset();
			Debug.Flush();
			Debug.last = null;
		}

		/// <summary>Runs an action in the next frame, after its Updates.</summary>
		public static void Later(Action action)
		{
			later.Add(action);
		}

		public static void Frame()
		{
			frameCount++;
			// Each frame advances a fixed 0.02 s times timeScale, unlike Unity, whose deltaTime is
			// the measured time of the last frame.
			Time.deltaTime = fixedStep * Time.timeScale;
			clock += (double)fixedStep * Time.timeScale;
			var due = later;
			later = new List<Action>();
			Physics.Step();
			var live = objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in live)
				if (!b.started && b.isActiveAndEnabled) { b.started = true; Send(b, "Start"); }
			// During a drag, OnMouseDrag goes to every enabled behaviour on active objects, unlike
			// Unity, which sends it only to the object whose collider the press began on.
			if (Input.dragging)
				foreach (var b in live)
					if (b.isActiveAndEnabled) Send(b, "OnMouseDrag");
			foreach (var b in live)
				if (b.started && b.isActiveAndEnabled) Send(b, "Update");
			foreach (var r in routines.ToArray())
				if (!r.dead && r.frame < frameCount && clock + 1e-6 >= r.at && !Step(r)) r.dead = true;
			routines.RemoveAll(r => r.dead);
			foreach (var action in due) Try(action);
			foreach (var d in doomed.ToArray())
				if (clock + 1e-6 >= d.Value) { doomed.Remove(d); Kill(d.Key); }
			Input.EndFrame();
			if (pendingLevel != null) LoadNow();
		}

		static void LoadNow()
		{
			var level = pendingLevel;
			pendingLevel = null;
			int index = level is int i ? i : scenes.FindIndex(s => s.Key == (string)level);
			if (index < 0 || index >= scenes.Count) { Debug.Log("Scene '" + level + "' is not in the build"); return; }
			foreach (var go in objects.ToArray())
				if (!Root(go).kept) Kill(go);
			loads++;
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			int first = objects.Count;
			loading = true;
			try { scenes[index].Value(); }
			finally { loading = false; }
			foreach (var go in objects.Skip(first).ToArray())
				if (go.transform.parent == null && go.activeSelf) Activated(go, true);
		}

		static GameObject Root(GameObject go)
		{
			return go.transform.parent == null ? go : Root(go.transform.parent.gameObject);
		}

		/// <summary>Sends OnEnable (with Awake the first time) or OnDisable through an object and its active children.</summary>
		internal static void Activated(GameObject go, bool on)
		{
			foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (on) Wake(b);
				else
				{
					if (b.enabled) Send(b, "OnDisable");
					routines.ForEach(r => r.dead |= ReferenceEquals(r.owner, b));
				}
			}
			foreach (var t in go.transform.children.ToArray())
				if (t.gameObject.activeSelf) Activated(t.gameObject, on);
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
			if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
		}

		internal static void Destroy(GameObject go, float delay)
		{
			doomed.Add(new KeyValuePair<GameObject, double>(go, clock + delay));
		}

		static void Kill(GameObject go)
		{
			if (go.destroyed) return;
			// Kill sends only OnDisable, not the OnDestroy that Unity sends to each script of a
			// destroyed object.
			if (go.activeInHierarchy) Activated(go, false);
			go.transform.parent = null;
			Forget(go);
		}

		static void Forget(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (var t in go.transform.children) Forget(t.gameObject);
		}

		/// <summary>Calls a script's message by name, private ones too, as the engine does; an exception is logged.</summary>
		public static void Send(Component c, string message, params object[] args)
		{
			string key = c.GetType().FullName + "." + message + "/" + args.Length;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m != null) Try(() => m.Invoke(c, args));
		}

		static void Try(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				Debug.Log("Exception: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e));
			}
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body, string invoke)
		{
			var r = new Routine { owner = owner, body = body, invoke = invoke };
			if (Step(r)) routines.Add(r);
		}

		internal static void CancelInvoke(MonoBehaviour owner, string invoke)
		{
			routines.ForEach(r => r.dead |= ReferenceEquals(r.owner, owner) && r.invoke == invoke);
		}

		static bool Step(Routine r)
		{
			bool more = false;
			Try(() => more = r.body.MoveNext());
			if (!more) return false;
			// Only WaitForSeconds delays a routine; any other yielded value resumes it on the next
			// frame. Unity waits for a yielded coroutine to finish.
			var wait = r.body.Current as WaitForSeconds;
			r.at = clock + (wait == null ? 0 : wait.seconds);
			r.frame = frameCount;
			return true;
		}
	}

	class Routine
	{
		public MonoBehaviour owner;
		public IEnumerator body;
		public string invoke;
		public double at;
		public int frame;
		public bool dead;
	}

	public class Object
	{
		string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		internal virtual bool gone { get { return destroyed; } }

		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(a, b)) return true;
			return (a is null || a.gone) && (b is null || b.gone);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>Clones an object with its components' field values and its children.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var clone = Clone((GameObject)original, null, map);
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var value = f.GetValue(c) as Object;
						if (value is not null && map.ContainsKey(value)) f.SetValue(c, map[value]);
					}
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			if (clone.activeInHierarchy) Engine.Activated(clone, true);
			return clone;
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag };
			go.SetActive(source.activeSelf);
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			map[source] = go;
			map[source.transform] = go.transform;
			// The clone keeps the plain Transform its constructor made and copies only the later
			// components, so a RectTransform is lost, unlike in Unity's Instantiate.
			foreach (var c in source.components.Skip(1))
			{
				var copy = c.Copy();
				go.components.Add(copy);
				copy.gameObject = go;
				map[c] = copy;
			}
			foreach (var child in source.transform.children)
				Clone(child.gameObject, go.transform, map);
			return go;
		}

		public static void Destroy(Object obj, float t = 0)
		{
			// Destroying a component destroys its whole object here, whereas Unity's Destroy on a
			// component removes only that component.
			var go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) Engine.Destroy(go, t);
		}

		public static Object FindObjectOfType(Type type)
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		internal bool asset;

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!Engine.loading && was != activeInHierarchy) Engine.Activated(this, !was);
		}

		/// <summary>Adds a component; a RectTransform takes the place of the plain Transform, as in the engine.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Attach(new T());
		}

		Component Attach(Component c)
		{
			c.gameObject = this;
			if (c is Transform t)
			{
				if (transform != null) components.Remove(transform);
				components.Insert(0, t);
				transform = t;
				return c;
			}
			components.Add(c);
			if (c is MonoBehaviour b && !Engine.loading && activeInHierarchy) Engine.Wake(b);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// Tags are never checked here, so an undefined tag just finds nothing, unlike Unity,
			// which throws.
			return Engine.objects.Find(g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		/// <summary>Makes the object a prefab: out of the scene, only to be cloned.</summary>
		public static void MakePrefab(GameObject go)
		{
			go.asset = true;
			Engine.objects.Remove(go);
			foreach (var t in go.transform.children) Engine.objects.Remove(t.gameObject);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool gone { get { return gameObject is null || gameObject.destroyed; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			var c = (Component)MemberwiseClone();
			if (c is MonoBehaviour b) b.awoken = b.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour b && b.awoken && gameObject.activeInHierarchy) Engine.Send(b, value ? "OnEnable" : "OnDisable");
			}
		}

		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.Run(this, routine, null);
			return new Coroutine();
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.Run(this, Invoker(methodName, time, repeatRate), methodName);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.CancelInvoke(this, methodName);
		}

		IEnumerator Invoker(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			do
			{
				Engine.Send(this, methodName);
				yield return new WaitForSeconds(repeatRate);
			} while (repeatRate > 0);
		}
	}

	public class Coroutine
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		public const float fixedDeltaTime = Engine.fixedStep;

		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			PlayerPrefs.Save();
			// This sets the flag that the host's loop and Frames check, rather than ending the
			// process as Unity's Quit does in a player build.
			Engine.quit = true;
		}

		public static void OpenURL(string url)
		{
			// This only logs; Unity hands the address to the system to open.
			Debug.Log("OpenURL: " + url);
		}
	}

	/// <summary>Int and string values kept in memory; Save, and quitting, write them to the file at path, which the next start reads.</summary>
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, int> ints;
		static Dictionary<string, string> strings;

		static void Load()
		{
			if (ints != null) return;
			ints = new Dictionary<string, int>();
			strings = new Dictionary<string, string>();
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path))
			{
				var part = line.Split('\t');
				if (part[0] == "int") ints[part[1]] = int.Parse(part[2]);
				else strings[part[1]] = part[2];
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			Load();
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Load();
			ints[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			Load();
			string value;
			return strings.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Load();
			strings[key] = value;
		}

		public static void DeleteAll()
		{
			ints = new Dictionary<string, int>();
			strings = new Dictionary<string, string>();
		}

		public static void Save()
		{
			Load();
			// Prefs go to a text file as tab-separated kind, key and value lines, not to Unity's
			// per-platform store.
			File.WriteAllLines(path, ints.Select(p => "int\t" + p.Key + "\t" + p.Value).Concat(strings.Select(p => "string\t" + p.Key + "\t" + p.Value)));
		}
	}

	/// <summary>Writes each line to standard output; a line repeated at once is counted, not written again.</summary>
	public static class Debug
	{
		internal static string last;
		static int repeats;

		public static void Log(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			if (line == last) { repeats++; return; }
			Flush();
			last = line;
			Console.WriteLine(line);
		}

		public static void Flush()
		{
			if (repeats > 0) Console.WriteLine("  (and " + repeats + " more of it)");
			repeats = 0;
		}
	}
}
