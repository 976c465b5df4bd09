// Stand-in for the Unity engine, which is not on these machines: not Unity, only the members the
// game's scripts call, and Host, the little frame loop that the example and the tests run them with.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public enum KeyCode { Escape }

	/// <summary>
	/// This Object has no null-equality override, so a destroyed object never compares equal to
	/// null here, unlike Unity's Object.
	/// </summary>
	public class Object {
		// Removed at the end of the frame, as Unity does.
		public static void Destroy (Object obj){
			Host.destroyed.Add (obj);
		}
	}

	public class GameObject : Object {
		public string name;
		public Transform transform;
		bool active = true;
		List<Component> components = new List<Component> ();

		public GameObject (string name){
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value){
			active = value;
		}

		public T AddComponent<T> () where T : Component, new (){
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour) {
				Host.behaviours.Add (component as MonoBehaviour);
			}
			return component;
		}

		public T GetComponent<T> (){
			foreach (Component component in components) {
				if (component is T) {
					return (T)(object)component;
				}
			}
			return default (T);
		}

		// Active objects only, by exact name.
		public static GameObject Find (string name){
			return Host.objects.Find (obj => obj.name == name && obj.activeInHierarchy);
		}

		public void SendMessage (string methodName){
			bool received = false;
			foreach (Component component in components) {
				if (component is MonoBehaviour && Host.Call (component as MonoBehaviour, methodName)) {
					received = true;
				}
			}
			if (!received) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> (){
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		public Transform parent;
		List<Transform> children = new List<Transform> ();

		public Transform GetChild (int index){
			return children [index];
		}

		/// <summary>
		/// Unlike Unity, this never removes the child from its old parent's list, and it throws on
		/// a null parent instead of detaching.
		/// </summary>
		public void SetParent (Transform newParent){
			parent = newParent;
			newParent.children.Add (this);
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken;
		internal bool started;

		/// <summary>
		/// Returns nothing here; Unity returns a Coroutine.
		/// </summary>
		public void StartCoroutine (IEnumerator routine){
			Host.Routine running = new Host.Routine { owner = this, body = routine };
			Host.routines.Add (running);
			Host.Step (running);
		}
	}

	public class AudioSource : Component {
		public void Play (){
			Host.Record ("Play " + gameObject.name);
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds){
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float time;
		public static float deltaTime;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0){
			return values.ContainsKey (key) ? (int)values [key] : defaultValue;
		}

		public static void SetInt (string key, int value){
			values [key] = value;
		}

		public static string GetString (string key, string defaultValue = ""){
			return values.ContainsKey (key) ? (string)values [key] : defaultValue;
		}

		public static void SetString (string key, string value){
			values [key] = value;
		}

		public static void DeleteAll (){
			values.Clear ();
		}
	}

	public static class Debug {
		public static void Log (object message){
			System.Console.WriteLine (message);
		}

		public static void LogError (object message){
			System.Console.WriteLine (message);
		}
	}

	public static class Input {
		public static bool GetKeyDown (KeyCode key){
			return Host.keysDown.Contains (key);
		}
	}

	public static class Application {
		public static string[] levels = { "Main_Menu", "Gameplay" };
		public static string loadedLevelName;
		// The host builds the named scene's objects.
		public static System.Action<string> buildScene;

		public static void OpenURL (string url){
			Host.Record ("OpenURL " + url);
		}

		public static void LoadLevel (int index){
			LoadLevel (levels [index]);
		}

		public static void LoadLevel (string name){
			Host.Record ("LoadLevel " + name);
			Host.objects.Clear ();
			Host.behaviours.Clear ();
			Host.routines.Clear ();
			Host.destroyed.Clear ();
			loadedLevelName = name;
			buildScene (name);
		}
	}

	public static class Handheld {
		public static void Vibrate (){
			Host.Record ("Vibrate");
		}
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		public static int Range (int min, int max){
			return generator.Next (min, max);
		}
	}

	// The host's part: the scene's objects, and one frame at a time of Awake, Start, Update and
	// coroutines. Calls that reach a device or a service are printed and kept in log.
	public static class Host {
		public static List<string> log = new List<string> ();
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static List<Routine> routines = new List<Routine> ();
		internal static List<Object> destroyed = new List<Object> ();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
		}

		public static void Record (string line){
			log.Add (line);
			System.Console.WriteLine (line);
		}

		// Held down for the next frame.
		public static void Press (KeyCode key){
			keysDown.Add (key);
		}

		public static void Frame (float seconds){
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Routine[] waiting = routines.ToArray ();
			List<MonoBehaviour> waking;
			// Awake runs here, at the start of the next Frame after a behaviour is added or its
			// object becomes active, and repeats while Awake adds more; Unity calls Awake at once
			// inside AddComponent or SetActive.
			while ((waking = behaviours.FindAll (b => !b.awoken && b.gameObject.activeInHierarchy)).Count > 0) {
				foreach (MonoBehaviour behaviour in waking) {
					behaviour.awoken = true;
					Call (behaviour, "Awake");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours.FindAll (b => !b.started && b.awoken && b.gameObject.activeInHierarchy)) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours.FindAll (b => b.started && b.gameObject.activeInHierarchy)) {
				Call (behaviour, "Update");
			}
			foreach (Routine routine in waiting) {
				// A routine whose object is inactive only pauses here and resumes on reactivation;
				// Unity stops an object's coroutines when it is deactivated.
				if (routines.Contains (routine) && routine.owner.gameObject.activeInHierarchy && Time.time >= routine.resumeAt) {
					Step (routine);
				}
			}
			foreach (GameObject obj in destroyed) {
				objects.Remove (obj);
				behaviours.RemoveAll (b => b.gameObject == obj);
				routines.RemoveAll (r => r.owner.gameObject == obj);
			}
			destroyed.Clear ();
			keysDown.Clear ();
		}

		// Runs a coroutine on to its next yield: null waits a frame, WaitForSeconds scaled game time.
		internal static void Step (Routine routine){
			if (!routine.body.MoveNext ()) {
				routines.Remove (routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = Time.time + (wait != null ? wait.seconds : 0);
		}

		internal static bool Call (MonoBehaviour behaviour, string methodName){
			MethodInfo method = behaviour.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) {
				return false;
			}
			method.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
			return true;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}
}
