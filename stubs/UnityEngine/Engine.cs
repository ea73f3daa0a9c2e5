// Stand-in for the Unity 4 engine's frame loop, time, application, input, player prefs and console.
// Unity is a host that is not rebuilt: this runs the scripts a frame at a time, in the order Unity
// does, and nothing more.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal class Invoked { public MonoBehaviour owner; public string method; public double at, rate; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Behaviour> behaviours = new List<Behaviour>();
		internal static List<Behaviour> startQueue = new List<Behaviour>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<Invoked> invokes = new List<Invoked>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static int loading, pendingLoad = -1, loadedLevel = -1, frameCount;
		internal static bool quit;
		static GameObject mouseTarget;
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		internal static void Activate(Behaviour b)
		{
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.enabled && !b.live && b.gameObject.activeInHierarchy)
			{
				b.live = true;
				Call(b, "OnEnable");
				if (!b.started && !startQueue.Contains(b)) startQueue.Add(b);
			}
		}

		internal static void Deactivate(Behaviour b)
		{
			if (!b.live) return;
			b.live = false;
			Call(b, "OnDisable");
			routines.RemoveAll(r => r.owner == b);
		}

		static MethodInfo Method(Type type, string name)
		{
			for (; type != null; type = type.BaseType)
			{
				MethodInfo m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				if (m != null) return m;
			}
			return null;
		}

		// Calls a message by name, with its one parameter or none, printing what it throws as Unity's console does.
		internal static void Call(Component target, string name, object value = null)
		{
			MethodInfo m = target is MonoBehaviour ? Method(target.GetType(), name) : null;
			if (m == null) return;
			Run(() => m.Invoke(target, m.GetParameters().Length == 1 ? new object[] { value } : null));
		}

		static void Run(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
			}
		}

		internal static void Step(Coroutine c)
		{
			bool more = false;
			Run(() => more = c.routine.MoveNext());
			routines.Remove(c);
			if (!more || !c.owner.live) return;
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = Time.now + (wait == null ? 0 : wait.seconds);
			c.frame = frameCount;
			routines.Add(c);
		}

		internal static void Load(int index)
		{
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null && g.activeInHierarchy) g.Propagate(false);
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear(); behaviours.Clear(); startQueue.Clear(); routines.Clear(); invokes.Clear(); touching.Clear();
			mouseTarget = null;
			quit = false;
			loadedLevel = index;
			Time.levelStart = Time.now;
			loading++;
			scenes[index].Value();
			loading--;
			foreach (Behaviour b in behaviours.ToArray())
				if (b.gameObject.activeInHierarchy) Activate(b);
		}

		internal static void Frame()
		{
			if (pendingLoad >= 0) { int index = pendingLoad; pendingLoad = -1; Load(index); }
			frameCount++;
			Time.Advance();
			Starts();
			Mouse();
			Triggers();
			foreach (Behaviour b in behaviours.ToArray())
				if (b.live && b.started && b.gameObject.activeInHierarchy) Call(b, "Update");
			foreach (Coroutine c in routines.ToArray())
				if (c.resumeAt <= Time.now + 1e-6 && c.frame < frameCount && routines.Contains(c)) Step(c);
			foreach (Invoked i in invokes.ToArray())
			{
				if (i.at > Time.now + 1e-6 || !invokes.Contains(i)) continue;
				if (i.rate > 0) i.at += i.rate; else invokes.Remove(i);
				Call(i.owner, i.method);
			}
			Starts();
			foreach (Object o in destroyQueue.ToArray()) Destroyed(o);
			destroyQueue.Clear();
			Input.EndFrame();
		}

		// Start runs before the first Update, and for what was enabled during a frame, before that frame's destroys.
		static void Starts()
		{
			for (int i = 0; i < startQueue.Count; i++)
			{
				Behaviour b = startQueue[i];
				if (b.live && !b.started) { b.started = true; Call(b, "Start"); }
			}
			startQueue.Clear();
		}

		static void Destroyed(Object o)
		{
			GameObject g = o as GameObject;
			if (g == null)
			{
				Component c = (Component)o;
				if (c is Behaviour) { Deactivate((Behaviour)c); behaviours.Remove((Behaviour)c); }
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			if (g.activeInHierarchy) g.Propagate(false);
			g.transform.parent = null;
			foreach (Transform t in g.GetComponentsInChildren<Transform>().Concat(new[] { g.transform }))
			{
				t.gameObject.destroyed = true;
				objects.Remove(t.gameObject);
			}
			behaviours.RemoveAll(b => b.gameObject.destroyed);
		}

		static void Mouse()
		{
			if (Input.GetMouseButtonDown(0))
			{
				foreach (Camera cam in Camera.allCameras.OrderByDescending(c => c.depth))
				{
					RaycastHit hit;
					if (!Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit)) continue;
					mouseTarget = hit.collider.gameObject;
					mouseTarget.SendMessage("OnMouseDown");
					return;
				}
			}
			else if (mouseTarget != null && Input.GetMouseButton(0)) mouseTarget.SendMessage("OnMouseDrag");
			else if (mouseTarget != null && Input.GetMouseButtonUp(0)) { mouseTarget.SendMessage("OnMouseUp"); mouseTarget = null; }
		}

		static void Triggers()
		{
			Collider[] all = Physics.Colliders();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((a.isTrigger || b.isTrigger) && (ra != null || rb != null) && ra != rb && a.Overlaps(b))
						now.Add(Tuple.Create(a, b));
				}
			foreach (Tuple<Collider, Collider> p in now.Where(p => !touching.Contains(p)).ToList()) Send(p, "OnTriggerEnter");
			foreach (Tuple<Collider, Collider> p in touching.Where(p => !now.Contains(p) && p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy).ToList())
				Send(p, "OnTriggerExit");
			touching = now;
		}

		static void Send(Tuple<Collider, Collider> pair, string message)
		{
			pair.Item1.gameObject.SendMessage(message, pair.Item2);
			pair.Item2.gameObject.SendMessage(message, pair.Item1);
		}
	}

	public static class Time
	{
		internal static double now, levelStart;
		public static float timeScale = 1;
		/// <summary>
		/// deltaTime is a fixed 0.02 s times timeScale in this stub, unlike Unity, where it is the
		/// measured frame time.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
		public static float timeSinceLevelLoad { get { return (float)Math.Round(now - levelStart, 5); } }

		internal static void Advance() { now += 0.02 * timeScale; }
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		/// <summary>
		/// platform is a settable field that starts at LinuxPlayer here, unlike Unity's read-only
		/// property, which reports the real platform.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static string loadedLevelName { get { return Engine.scenes[Engine.loadedLevel].Key; } }

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.scenes.Count)
				Debug.Log("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
			else Engine.pendingLoad = index;
		}

		public static void LoadLevel(string name) { LoadLevel(Engine.scenes.FindIndex(s => s.Key == name)); }
		/// <summary>
		/// Quit only logs and sets a flag that Commands.Run checks, unlike a Unity player build,
		/// which closes.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); Engine.quit = true; }
		/// <summary>
		/// OpenURL only logs the address in this stub, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is fixed at 800 by 480 here, unlike Unity, which reports the real display
		/// size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static bool mouseHeld, mouseWas;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysWere = new HashSet<KeyCode>();
		internal static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// The button argument is ignored in this stub, so every button reads the one pointer
		/// state, unlike Unity, which tracks each button separately.
		/// </summary>
		public static bool GetMouseButton(int button) { return mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return mouseHeld && !mouseWas; }
		public static bool GetMouseButtonUp(int button) { return !mouseHeld && mouseWas; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keysWere.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !keys.Contains(key) && keysWere.Contains(key); }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		internal static void EndFrame()
		{
			mouseWas = mouseHeld;
			keysWere = new HashSet<KeyCode>(keys);
			touches = new Touch[0];
		}
	}

	/// <summary>
	/// Prefs live in memory and go to the text file Host.PrefsFile as tab-separated key, type and
	/// value lines only on Save, unlike Unity, which uses the platform's own storage.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, object>();
			if (Host.PrefsFile == null || !File.Exists(Host.PrefsFile)) return values;
			foreach (string[] f in File.ReadAllLines(Host.PrefsFile).Select(l => l.Split('\t')).Where(f => f.Length == 3))
				values[f[0]] = f[1] == "int" ? (object)int.Parse(f[2]) : f[2];
			return values;
		}

		public static int GetInt(string key, int defaultValue = 0) { object v; return Values().TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return Values().TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { Values()[key] = value; }
		public static void SetString(string key, string value) { Values()[key] = value; }
		public static void DeleteAll() { Values().Clear(); }

		public static void Save()
		{
			if (Host.PrefsFile != null)
				File.WriteAllLines(Host.PrefsFile, Values().Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// DrawLine and DrawRay do nothing here, unlike Unity, which draws them in the editor's
		/// Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 direction) { }
	}

	/// <summary>
	/// The host's side, for player/ and the tests alone: the build list, frames, input and a listing of the scene.
	/// </summary>
	public static class Host
	{
		public static string PrefsFile;

		public static bool QuitRequested { get { return Engine.quit; } }

		public static void AddScene(string name, Action build) { Engine.scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++) Engine.Frame();
		}

		public static void SetPointer(Vector2 position, bool pressed)
		{
			Input.mousePosition = position;
			Input.mouseHeld = pressed;
		}

		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed) Input.keys.Add(key); else Input.keys.Remove(key);
		}

		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }

		public static string Show(GameObject root)
		{
			IEnumerable<GameObject> tops = root != null ? new[] { root } : Engine.objects.Where(g => g.transform.parent == null);
			return string.Concat(tops.Where(g => g.activeInHierarchy).Select(g => Show(g, "")));
		}

		static string Show(GameObject g, string indent)
		{
			string line = indent + g.name;
			if (g.GetComponent<TextMesh>() != null) line += " \"" + g.GetComponent<TextMesh>().text + "\"";
			if (g.GetComponent<SpriteRenderer>() != null && g.GetComponent<SpriteRenderer>().sprite != null) line += " [" + g.GetComponent<SpriteRenderer>().sprite.name + "]";
			line += "\n";
			foreach (Transform child in g.transform.children)
				if (child.gameObject.activeSelf) line += Show(child.gameObject, indent + "  ");
			return line;
		}
	}
}
