// A stand-in for the Unity engine's player loop, not Unity: scenes, messages, timers and the host's calls.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Job
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public AsyncOperation operation;
		}

		public static Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
		public static string scene;
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static List<Job> jobs = new List<Job>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static bool building;
		internal static double now;
		internal static string next;
		static Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

		/// <summary>Starts the program afresh: every object goes, the stored values are read and the first scene opens.</summary>
		public static void Boot(string firstScene, bool mobile)
		{
			foreach (GameObject go in objects.ToArray())
				go.kept = false;
			jobs.Clear();
			loads.Clear();
			next = null;
			quit = false;
			Application.isMobilePlatform = mobile;
			PlayerPrefs.Load();
			Open(firstScene);
		}

		/// <summary>One frame: FixedUpdate, trigger contacts, Update, timers, LateUpdate, destruction, scene loading.</summary>
		public static void Frame()
		{
			Input.NextFrame();
			now += Time.deltaTime;
			Each(null);
			Each("FixedUpdate");
			Physics.Contacts();
			Each("Update");
			foreach (Job job in jobs.ToArray())
			{
				if (!job.owner)
					jobs.Remove(job);
				else if (job.due <= now + 1e-6 && (job.operation == null || job.operation.isDone) && job.owner.gameObject.activeInHierarchy)
				{
					jobs.Remove(job);
					if (job.method != null)
						Send(job.owner, job.method);
					else
						Resume(job);
				}
			}
			Each("LateUpdate");
			foreach (GameObject go in doomed.ToArray())
				Kill(go);
			doomed.Clear();
			foreach (AsyncOperation load in loads.ToArray())
			{
				// Each pending load gains a fixed 0.3 of progress a frame instead of real loading
				// work. Once progress reaches 0.9 the load is marked done and its scene opens at
				// the end of this same frame.
				load.progress += 0.3f;
				if (load.progress >= 0.9f)
				{
					loads.Remove(load);
					next = load.sceneName;
					load.isDone = true;
				}
			}
			if (next != null)
			{
				string name = next;
				next = null;
				Open(name);
			}
		}

		internal static List<GameObject> Active() { return objects.FindAll(go => go.activeInHierarchy); }

		static void Each(string message)
		{
			foreach (GameObject go in Active())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour b && b.enabled && b.awoken && !b.destroyed && go.activeInHierarchy)
					{
						if (!b.started)
						{
							b.started = true;
							Send(b, "Start");
						}
						if (message != null)
							Send(b, message);
					}
		}

		static void Open(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.kept)
					Kill(go);
			scene = name;
			System.Console.WriteLine("scene: " + name);
			int first = objects.Count;
			building = true;
			scenes[name]();
			building = false;
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						Wake(c);
		}

		internal static void Wake(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				if (c is ParticleSystem ps)
					ps.born = now;
				Send(c, "Awake");
			}
			if (!(c is Behaviour b) || b.enabled)
				Send(c, "OnEnable");
		}

		internal static void Activated(GameObject go, bool on)
		{
			foreach (Component c in go.components.ToArray())
				if (on)
					Wake(c);
				else if (c is Behaviour b && b.enabled)
					Send(c, "OnDisable");
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.active)
					Activated(child.gameObject, on);
		}

		static void Kill(GameObject go)
		{
			if (go.destroyed)
				return;
			if (go.activeInHierarchy)
				Activated(go, false);
			Forget(go);
			go.transform.parent = null;
		}

		static void Forget(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (Transform child in go.transform.children)
				Forget(child.gameObject);
		}

		internal static void Unlist(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
				Unlist(child.gameObject);
		}

		internal static GameObject Copy(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Clone(original, null, map);
			foreach (Object o in map.Values)
				if (o is Component c)
					for (System.Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (f.GetValue(c) is Object v && map.TryGetValue(v, out Object mapped))
								f.SetValue(c, mapped);
			if (!building && copy.activeInHierarchy)
				Activated(copy, true);
			return copy;
		}

		static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(original.name) { tag = original.tag, active = original.active };
			map[original] = go;
			map[original.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localRotation = original.transform.localRotation;
			go.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components)
				if (!(c is Transform))
				{
					Component k = c.Clone();
					k.awoken = k.started = false;
					go.components.Add(k);
					map[c] = k;
				}
			foreach (Transform child in original.transform.children)
				Clone(child.gameObject, go.transform, map);
			return go;
		}

		/// <summary>Calls a message on the most derived class that declares it, public or not, as Unity does.</summary>
		internal static object Send(Component c, string message, params object[] args)
		{
			if (!(c is MonoBehaviour))
				return null;
			System.Type type = c.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo m))
			{
				for (System.Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = System.Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), i => i.Name == message);
				methods[(type, message)] = m;
			}
			try
			{
				return m == null ? null : m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				// Like Unity, a script's error is logged and the frame goes on.
				System.Console.WriteLine("error: " + c.GetType().Name + "." + message + ": " + e.InnerException);
				return null;
			}
		}

		internal static void Resume(Job job)
		{
			if (!job.routine.MoveNext())
				return;
			object wait = job.routine.Current;
			job.due = now + (wait is WaitForSeconds w ? w.seconds : 0.01);
			job.operation = wait as AsyncOperation;
			jobs.Add(job);
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string sceneName;
		public float progress;
		public bool isDone;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.next = sceneName; }

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			AsyncOperation load = new AsyncOperation { sceneName = sceneName };
			Engine.loads.Add(load);
			return load;
		}
	}
}
