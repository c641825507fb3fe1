// Stand-in for the Unity engine: the members src/ calls and what a host needs to play frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine {
	public class Object {
		/// <summary>
		/// Deactivates and removes the object at once, while Unity delays destruction until after
		/// the current Update loop.
		/// </summary>
		public static void Destroy(GameObject obj) {
			obj.SetActive(false);
			GameObject.Scene.Remove(obj);
		}

		public static T FindObjectOfType<T>(bool includeInactive) where T : Object {
			return GameObject.Scene.Where(g => includeInactive || g.activeSelf).SelectMany(g => g.Components).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> Scene = new List<GameObject>();
		internal readonly List<MonoBehaviour> Components = new List<MonoBehaviour>();
		public bool activeSelf { get; private set; } = true;

		public GameObject() {
			Scene.Add(this);
		}

		/// <summary>
		/// Sends OnEnable but never Awake here, whereas Unity calls Awake before OnEnable when a
		/// component is added to an active object.
		/// </summary>
		public T AddComponent<T>() where T : MonoBehaviour, new() {
			T behaviour = new T { gameObject = this };
			Components.Add(behaviour);
			if (activeSelf) behaviour.Send("OnEnable");
			return behaviour;
		}

		public void SetActive(bool value) {
			if (activeSelf == value) return;
			activeSelf = value;
			foreach (MonoBehaviour b in Components.Where(b => b.enabled)) b.Send(value ? "OnEnable" : "OnDisable");
		}
	}

	public class MonoBehaviour : Object {
		readonly List<IEnumerator> routines = new List<IEnumerator>();
		bool on = true;
		internal bool started;
		public GameObject gameObject { get; internal set; }
		internal bool Live => on && gameObject.activeSelf;

		public bool enabled {
			get { return on; }
			set { bool was = Live; on = value; if (was != Live) Send(on ? "OnEnable" : "OnDisable"); }
		}

		/// <summary>Runs the routine to its first yield now, then one step a frame.</summary>
		public void StartCoroutine(IEnumerator routine) {
			// Every yielded value, such as WaitForSeconds, waits just one frame here, while Unity
			// honours the yield instruction.
			if (routine.MoveNext()) routines.Add(routine);
		}

		internal void Step() {
			foreach (IEnumerator r in routines.ToList()) if (!r.MoveNext()) routines.Remove(r);
		}

		internal void Send(string message) {
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}

	public class AsyncOperation {
		internal string scene;
		/// <summary>
		/// Defaults to false here, unlike Unity, where scene activation is allowed until set to
		/// false.
		/// </summary>
		public bool allowSceneActivation;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application {
		static AsyncOperation loading;
		public static string loadedLevelName;
		/// <summary>The URL last opened in the device's browser.</summary>
		public static string openedURL;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static AsyncOperation LoadLevelAsync(string name) {
			return loading = new AsyncOperation { scene = name };
		}

		/// <summary>Unloads the scene's objects and shows the named scene, whose objects the host adds.</summary>
		public static void LoadLevel(string name) {
			foreach (GameObject g in GameObject.Scene.ToList()) Object.Destroy(g);
			loadedLevelName = name;
			loading = null;
		}

		public static void OpenURL(string url) {
			openedURL = url;
		}

		/// <summary>
		/// Sends no Update or LateUpdate to any behaviour, unlike Unity.
		/// </summary>
		public static void PlayFrame() {
			GUI.Drawn.Clear();
			foreach (MonoBehaviour b in Behaviours()) b.Step();
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started)) {
				b.started = true;
				b.Send("Start");
			}
			foreach (MonoBehaviour b in Behaviours()) b.Send("OnGUI");
			if (loading != null && loading.allowSceneActivation) LoadLevel(loading.scene);
		}

		static List<MonoBehaviour> Behaviours() {
			return GameObject.Scene.SelectMany(g => g.Components).Where(b => b.Live).ToList();
		}
	}

	public static class Time {
		static readonly Stopwatch clock = Stopwatch.StartNew();
		public static float unscaledTime => (float)clock.Elapsed.TotalSeconds;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	public static class Mathf {
		public static int Max(int a, int b) => Math.Max(a, b);
		public static int FloorToInt(float f) => (int)Math.Floor(f);
	}

	public struct Rect {
		/// <summary>
		/// Ignores its arguments here, while Unity's Rect keeps the position and size.
		/// </summary>
		public Rect(float x, float y, float width, float height) {
		}
	}

	public class HideInInspector : Attribute {
	}

	/// <summary>Fetches a URL in the background; requests go to Host, where set, with the URL's own path and query.</summary>
	public class WWW : IDisposable {
		static readonly HttpClient http = new HttpClient();
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		public static string Host;
		readonly Task fetch;
		public string error, text;
		public bool isDone => fetch.IsCompleted;

		public WWW(string url) {
			Uri uri = new Uri(url);
			fetch = Fetch(Host == null ? uri : new Uri(Host + uri.PathAndQuery));
		}

		async Task Fetch(Uri uri) {
			try {
				HttpResponseMessage response = await http.GetAsync(uri, cancel.Token);
				if (response.IsSuccessStatusCode) text = await response.Content.ReadAsStringAsync(cancel.Token);
				else error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) {
				error = e.Message;
			}
		}

		public void Dispose() {
			cancel.Cancel();
		}
	}

	public class GUIStyle {
		public int fontSize;
	}

	public class GUISkin {
		public GUIStyle window = new GUIStyle(), button = new GUIStyle(), label = new GUIStyle();
	}

	public static class GUI {
		/// <summary>The titles and texts drawn this frame.</summary>
		public static readonly List<string> Drawn = new List<string>();
		/// <summary>The button the host presses next.</summary>
		public static string Press;

		public static Rect ModalWindow(int id, Rect clientRect, Action<int> func, string text, GUIStyle style) {
			Drawn.Add(text);
			func(id);
			return clientRect;
		}
	}

	public static class GUILayout {
		public static void Label(string text, GUIStyle style) {
			GUI.Drawn.Add(text);
		}

		public static bool Button(string text, GUIStyle style) {
			GUI.Drawn.Add(text);
			if (GUI.Press != text) return false;
			GUI.Press = null;
			return true;
		}

		public static void FlexibleSpace() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
	}
}
