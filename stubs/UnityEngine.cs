// Stand-in for the Unity engine (UnityEngine), which cannot run here: a plain engine that runs the
// game's scripts frame by frame, with no rendering and no sound device. Only the members that the
// scripts and the example call are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.copy((GameObject)original);
			copy.transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		private bool self = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { self = value; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T>() where T : Component, new() { return (T)add(new T()); }
		internal Component add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public void SendMessage(string methodName, object value = null)
		{
			foreach(Component c in components.ToArray()) Engine.call(c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		// Called on a copy made by Instantiate, for parts that a copy must not share.
		internal virtual void copied() { }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		public void StartCoroutine(IEnumerator routine) { Engine.run(this, routine); }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	public class Transform : Component
	{
		private Transform up;
		public Vector3 localPosition;
		// Setting the parent keeps the world position.
		public Transform parent { get { return up; } set { Vector3 p = position; up = value; position = p; } }
		public Vector3 position
		{
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}
		public void Translate(Vector3 translation) { position = position + translation; }
	}

	/// <summary>
	/// The player loop: the level list, the objects of the loaded level, the frame clock, coroutines and
	/// trigger contacts. The example fills the level list and runs the frames.
	/// </summary>
	public static class Engine
	{
		public const float step = 1.0f / 30;
		public static List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		public static List<GameObject> scene = new List<GameObject>();
		public static List<GameObject> clicks = new List<GameObject>();
		public static int loaded;
		public static int? pending;
		public static bool quit;
		private static double clock;
		private static List<(Component owner, IEnumerator body, Func<bool> ready)> routines = new List<(Component, IEnumerator, Func<bool>)>();
		private static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

		public static void load(int index)
		{
			scene = new List<GameObject>();
			routines.Clear();
			contacts.Clear();
			loaded = index;
			pending = null;
			levels[index].Value();
		}

		public static void frame()
		{
			Time.deltaTime = step * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			var due = routines.ToArray();
			List<MonoBehaviour> live = behaviours();
			foreach(MonoBehaviour m in live.Where(m => !m.awoken)) { m.awoken = true; call(m, "Awake"); }
			foreach(MonoBehaviour m in live.Where(m => !m.started)) { m.started = true; call(m, "Start"); }
			touchTriggers();
			foreach(GameObject g in clicks.Where(g => g.activeInHierarchy)) g.SendMessage("OnMouseDown");
			foreach(MonoBehaviour m in behaviours().Where(m => m.started)) call(m, "Update");
			foreach(var r in due)
			{
				int at = routines.IndexOf(r);
				Func<bool> ready = r.owner != null && !r.owner.gameObject.activeInHierarchy ? null : r.ready() ? next(r.body) : r.ready;
				if(ready == null) routines.RemoveAt(at);
				else routines[at] = (r.owner, r.body, ready);
			}
			clicks.Clear();
			Input.down = Input.up = null;
			Input.now = new Touch[0];
			if(pending != null) load(pending.Value);
		}

		private static List<MonoBehaviour> behaviours()
		{
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		// Starts a coroutine; one whose owner is made inactive stops, and an owner of null (a tween)
		// runs whatever is active. Coroutines resume in the order they were started.
		internal static void run(Component owner, IEnumerator routine)
		{
			Func<bool> ready = next(routine);
			if(ready != null) routines.Add((owner, routine, ready));
		}

		// Runs a coroutine up to its next yield, and tells when it may go on; null when it has ended.
		private static Func<bool> next(IEnumerator routine)
		{
			if(!routine.MoveNext()) return null;
			if(routine.Current is WaitForSeconds w)
			{
				float until = Time.time + w.seconds - 0.0001f;
				return () => Time.time >= until;
			}
			if(routine.Current is WWW www) return () => www.isDone;
			return () => true;
		}

		internal static void call(Component c, string method, object value = null)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m == null) return;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch(TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		// OnTriggerEnter and OnTriggerExit when two active colliders start or stop overlapping; a
		// contact whose object is made inactive ends without a message, as in Unity.
		private static void touchTriggers()
		{
			BoxCollider[] all = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()).ToArray();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			for(int i = 0; i < all.Length; i++)
				for(int j = i + 1; j < all.Length; j++)
					if(all[i].overlaps(all[j]))
					{
						now.Add((all[i], all[j]));
						if(!contacts.Contains((all[i], all[j]))) tell(all[i], all[j], "OnTriggerEnter");
					}
			foreach(var c in contacts.Where(c => !now.Contains(c) && c.Item1.gameObject.activeInHierarchy && c.Item2.gameObject.activeInHierarchy)) tell(c.Item1, c.Item2, "OnTriggerExit");
			contacts = now;
		}

		private static void tell(Collider a, Collider b, string message)
		{
			foreach(Component c in a.gameObject.components.ToArray()) call(c, message, b);
			foreach(Component c in b.gameObject.components.ToArray()) call(c, message, a);
		}

		// Instantiate: a copy of the object with its components, references inside it pointing at the copy.
		internal static GameObject copy(GameObject original)
		{
			GameObject g = new GameObject(original.name + "(Clone)");
			g.tag = original.tag;
			g.SetActive(original.activeSelf);
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { { original, g } };
			foreach(Component c in original.components) map[c] = c is Transform ? g.transform : g.add((Component)Activator.CreateInstance(c.GetType()));
			foreach(Component c in original.components)
			{
				Component n = (Component)map[c];
				for(Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c);
						if(f.Name != "gameObject") f.SetValue(n, v != null && map.ContainsKey(v) ? map[v] : v);
					}
				n.copied();
			}
			return g;
		}
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		// Named by the setting PERSISTENT_DATA_PATH, so each run and test can have its own.
		public static string persistentDataPath
		{
			get { return Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "zombie-game"); }
		}
		public static int loadedLevel { get { return Engine.loaded; } }
		public static void LoadLevel(int index) { Engine.pending = index; }
		public static void LoadLevel(string name) { LoadLevel(Engine.levels.FindIndex(l => l.Key == name)); }
		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, int> prefs;
		private static string from;
		private static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		// Read from the file at first use, and again for a new run or another data folder.
		internal static Dictionary<string, int> all()
		{
			if(prefs == null || from != file)
			{
				from = file;
				prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
			}
			return prefs;
		}
		internal static void reset() { prefs = null; }
		public static bool HasKey(string key) { return all().ContainsKey(key); }
		public static int GetInt(string key) { return all().TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { all()[key] = value; }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(file, all().Select(p => p.Key + "=" + p.Value));
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	// Reads src/Resources, copied beside the build; a name is matched without its extension.
	public static class Resources
	{
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string found = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault();
			return found == null ? null : new TextAsset { text = File.ReadAllText(found) };
		}
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}

	public enum AudioType { MPEG }

	/// <summary>
	/// file:// is read at once; http:// goes through HttpClient, which takes the standard http_proxy
	/// setting, in the background while frames run.
	/// </summary>
	public class WWW
	{
		public string error;
		public byte[] bytes;
		public float progress;
		private volatile bool done;
		public bool isDone { get { return done; } }

		public WWW(string url)
		{
			if(url.StartsWith("file://"))
			{
				try { bytes = File.ReadAllBytes(url.Substring(7)); progress = 1; }
				catch(IOException e) { error = e.Message; }
				done = true;
			}
			else Task.Run(() => fetch(url));
		}

		private async Task fetch(string url)
		{
			try
			{
				using HttpClient client = new HttpClient();
				using HttpResponseMessage answer = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
				answer.EnsureSuccessStatusCode();
				long total = answer.Content.Headers.ContentLength ?? 0;
				Stream body = await answer.Content.ReadAsStreamAsync();
				MemoryStream data = new MemoryStream();
				byte[] buffer = new byte[4096];
				int n;
				while((n = await body.ReadAsync(buffer)) > 0)
				{
					data.Write(buffer, 0, n);
					if(total > 0) progress = (float)data.Length / total;
				}
				bytes = data.ToArray();
				progress = 1;
			}
			catch(Exception e)
			{
				error = e.Message;
			}
			done = true;
		}

		// The clip's length is the real length of the MP3, read by NLayer.
		public AudioClip GetAudioClipCompressed(bool threeD, AudioType audioType)
		{
			using NLayer.MpegFile mp3 = new NLayer.MpegFile(new MemoryStream(bytes));
			return new AudioClip { length = (float)mp3.Duration.TotalSeconds };
		}

		public void Dispose()
		{
			bytes = null;
		}
	}
}
