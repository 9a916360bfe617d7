// Stand-in for the Unity engine: the frame loop, coroutines, time, level loading, saved preferences and the log.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static float clock;

		class Coroutine {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float resumeAt;
		}

		// Plays one frame of the given length: Start, Update, the coroutines that are due, LateUpdate, then the destroys.
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			foreach (var script in Scripts().Where(s => !s.started)) {
				script.started = true;
				Call(script, "Start", null);
			}
			Each("Update");
			// Coroutines here stop only when their object is destroyed or the routine ends; Unity
			// also stops them when the GameObject is deactivated.
			foreach (var coroutine in coroutines.ToList())
				if (coroutine.owner.gameObject.destroyed || clock >= coroutine.resumeAt && !Step(coroutine))
					coroutines.Remove(coroutine);
			Each("LateUpdate");
			foreach (var obj in destroyQueue.ToList())
				Kill(obj);
			destroyQueue.Clear();
		}

		static List<MonoBehaviour> Scripts()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
		}

		static void Each(string message)
		{
			foreach (var script in Scripts().Where(s => s.started))
				Call(script, message, null);
		}

		internal static void Call(MonoBehaviour script, string message, object value)
		{
			var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = owner, routine = routine };
			if (Step(coroutine))
				coroutines.Add(coroutine);
		}

		static bool Step(Coroutine coroutine)
		{
			if (!coroutine.routine.MoveNext())
				return false;
			var wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.resumeAt = clock + (wait != null ? wait.seconds : 0);
			return true;
		}

		static void Kill(Object obj)
		{
			obj.destroyed = true;
			var gameObject = obj as GameObject;
			if (gameObject == null)
				return;
			objects.Remove(gameObject);
			foreach (Transform child in gameObject.transform)
				Kill(child.gameObject);
			gameObject.transform.parent = null;
		}

		internal static void Unload()
		{
			objects.ForEach(o => o.destroyed = true);
			objects.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application {
		public static string loadedLevelName = "";

		/// <summary>
		/// Only the name is recorded and every existing object is destroyed at once; no scene
		/// content is loaded, unlike Unity.
		/// </summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Engine.Unload();
		}
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) { return prefs.TryGetValue(key, out object value) && value is int ? (int)value : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key) { return prefs.TryGetValue(key, out object value) ? value as string ?? "" : ""; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		/// <summary>
		/// Does nothing: prefs live in memory for this process only, while Unity writes them to
		/// disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Debug {
		public static void Log(object message) { System.Console.WriteLine(message); }
	}
}
