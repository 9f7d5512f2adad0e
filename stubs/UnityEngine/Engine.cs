// Part of the plain stand-in of the Unity 4 engine: the host's side. A host (the example, a test)
// builds a scene, then plays frames; Engine runs the scripts' life cycle, coroutines, triggers,
// agents, animations, destruction and level loads, and prints what a player would see and hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Where Debug.Log, print and the engine's own lines go.</summary>
		public static TextWriter Out = Console.Out;
		/// <summary>Loads a level by name into the scene and returns its build index.</summary>
		public static Func<string, int> LevelLoader = name => 0;
		public static bool QuitRequested;
		/// <summary>Touches held down in each frame the host plays, until it changes them.</summary>
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<CoroutineRun> coroutines = new List<CoroutineRun>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static string pendingLevel;
		internal static bool loading;
		static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();

		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed); } }

		/// <summary>Any object by name, inactive ones too.</summary>
		public static GameObject Named (string name)
		{
			return Objects.FirstOrDefault(o => o.name == name);
		}

		public static void Log (string line)
		{
			Out.WriteLine(line);
		}

		/// <summary>Empties the scene and puts time, input, prefs, sound and ads back as at start-up.</summary>
		public static void Reset ()
		{
			foreach (GameObject o in objects.ToList())
				o.destroyed = true;
			objects.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			overlaps.Clear();
			prefs.Clear();
			keysDown.Clear();
			touches = new Touch[0];
			pendingLevel = null;
			QuitRequested = false;
			loading = false;
			Time.timeScale = 1;
			Time.time = 0;
			Time.deltaTime = 0;
			Screen.width = 800;
			Screen.height = 480;
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			AudioListener.volume = 1;
			AudioListener.pause = false;
			RenderSettings.ambientLight = Color.white;
			RenderSettings.fogColor = Color.gray;
			Random.seed = 0;
			Heyzap.HeyzapAds.Reset();
		}

		/// <summary>Objects made between BeginLoad and EndLoad wake only at EndLoad, once their fields are set.</summary>
		public static void BeginLoad ()
		{
			loading = true;
		}

		public static void EndLoad ()
		{
			loading = false;
			foreach (GameObject o in objects.ToList())
				Awaken(o);
		}

		/// <summary>Marks an object as a prefab: out of the scene, only Instantiate copies it.</summary>
		public static void MakePrefab (GameObject prefab)
		{
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform.children)
				MakePrefab(child.gameObject);
		}

		/// <summary>Wakes the scripts of an active object and its children; an activation also tells those already awake.</summary>
		internal static void Awaken (GameObject go, bool activation = false)
		{
			if (loading || !go.activeInHierarchy)
				return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (b.destroyed || (b.awoken && !activation))
					continue;
				if (!b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
				if (b.enabled)
					Call(b, "OnEnable");
			}
			foreach (Transform child in go.transform.children.ToList())
				Awaken(child.gameObject, activation);
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Find (Type type, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name), out m))
				return m;
			for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(type, name)] = m;
		}

		/// <summary>Calls a message method if the behaviour has one; a script's exception is printed, as Unity logs it, and play goes on.</summary>
		internal static object Call (MonoBehaviour b, string name, object arg = null)
		{
			MethodInfo m = Find(b.GetType(), name);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException;
				Log("exception " + inner.GetType().Name + ": " + inner.Message + " in " + b.GetType().Name + "." + name);
				return null;
			}
		}

		/// <summary>Sends a message to every script on an object.</summary>
		public static void Send (GameObject go, string name, object arg = null)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				if (!b.destroyed && go.activeInHierarchy)
					Call(b, name, arg);
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			CoroutineRun run = new CoroutineRun { owner = owner, routine = routine, handle = new Coroutine() };
			if (!owner.gameObject.activeInHierarchy)
			{
				Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				run.handle.done = true;
				return run.handle;
			}
			if (run.Step())
				coroutines.Add(run);
			return run.handle;
		}

		/// <summary>Plays one frame of dt seconds of real time.</summary>
		public static void Frame (float dt = 0.02f)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.frameTouches = touches;
			Input.frameKeys = new HashSet<KeyCode>(keysDown);
			keysDown.Clear();

			List<MonoBehaviour> live = Behaviours().ToList();
			foreach (MonoBehaviour b in live)
				if (!b.started && Alive(b) && b.enabled)
				{
					b.started = true;
					IEnumerator routine = Call(b, "Start") as IEnumerator;
					if (routine != null)
						StartCoroutine(b, routine);
				}
			foreach (MonoBehaviour b in live)
				if (b.started && Alive(b) && b.enabled)
					Call(b, "Update");

			foreach (CoroutineRun run in coroutines.ToList())
			{
				if (!coroutines.Contains(run))
					continue;
				if (!Alive(run.owner))
					coroutines.Remove(run);
				else if (run.Ready() && !run.Step())
					coroutines.Remove(run);
			}

			foreach (GameObject o in objects.ToList())
				if (o.activeInHierarchy)
					foreach (Component c in o.components.ToList())
						if (c is NavMeshAgent)
							((NavMeshAgent) c).Move();
						else if (c is Animation)
							((Animation) c).Advance();
			Triggers();
			foreach (Rigidbody r in objects.SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
				r.Record();

			foreach (Object o in destroyQueue.ToList())
				DestroyNow(o);
			destroyQueue.Clear();

			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.keep).ToList())
					DestroyNow(o);
				Log("level " + level);
				Application.loadedLevelName = level;
				Application.loadedLevel = LevelLoader(level);
				foreach (GameObject o in objects.ToList())
					Send(o, "OnLevelWasLoaded", Application.loadedLevel);
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours ()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>());
		}

		static bool Alive (MonoBehaviour b)
		{
			return !b.destroyed && b.gameObject.activeInHierarchy;
		}

		static void DestroyNow (Object obj)
		{
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component) obj;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				coroutines.RemoveAll(r => r.owner == c);
				return;
			}
			foreach (Transform child in go.transform.children.ToList())
				DestroyNow(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
			coroutines.RemoveAll(r => r.owner.gameObject == go);
		}

		static void Triggers ()
		{
			List<Collider> colliders = objects.Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b))
						now.Add((a, b));
				}
			foreach ((Collider a, Collider b) in now)
				if (!overlaps.Contains((a, b)))
				{
					Send(a.gameObject, "OnTriggerEnter", b);
					Send(b.gameObject, "OnTriggerEnter", a);
				}
			foreach ((Collider a, Collider b) in overlaps)
				if (!now.Contains((a, b)) && colliders.Contains(a) && colliders.Contains(b))
				{
					Send(a.gameObject, "OnTriggerExit", b);
					Send(b.gameObject, "OnTriggerExit", a);
				}
			overlaps = now;
		}
	}

	class CoroutineRun
	{
		public MonoBehaviour owner;
		public IEnumerator routine;
		public Coroutine handle;
		object waitingOn;
		float until;

		public bool Ready ()
		{
			if (waitingOn is WaitForSeconds)
				return Time.time >= until;
			if (waitingOn is Coroutine)
				return ((Coroutine) waitingOn).done;
			return true;
		}

		/// <summary>Runs to the next yield; false once the routine has ended.</summary>
		public bool Step ()
		{
			bool more;
			try
			{
				more = routine.MoveNext();
			}
			catch (Exception e)
			{
				Engine.Log("exception " + e.GetType().Name + ": " + e.Message + " in " + owner.GetType().Name + " coroutine");
				more = false;
			}
			if (!more)
			{
				handle.done = true;
				return false;
			}
			waitingOn = routine.Current;
			if (waitingOn is WaitForSeconds)
				until = Time.time + ((WaitForSeconds) waitingOn).seconds;
			return true;
		}
	}
}
