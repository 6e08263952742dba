// Stand-in for the Unity engine (not Unity's code): the values, assets, settings store, download and
// scene loading that the scripts call, working in memory and on the files beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public void Set(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Material {
		private Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string name, Color value){
			this.colors[name] = value;
		}

		public Color GetColor(string name){
			Color value;
			this.colors.TryGetValue(name, out value);
			return value;
		}
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer {
		public int sortingOrder;
	}

	public class AudioClip : Object {}

	public class AudioSource : Component {
		public bool isPlaying;

		/// <summary>
		/// Only sets isPlaying, which nothing turns back to false; Unity plays the clip and clears
		/// isPlaying when the clip ends.
		/// </summary>
		public void Play(){
			this.isPlaying = true;
		}
	}

	public class TextAsset : Object {
		public string text;
	}

	public class Animator : Component {}

	public struct AnimatorStateInfo {}

	public class StateMachineBehaviour : ScriptableObject {
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){}
	}

	public static class Random {
		private static System.Random source = new System.Random();

		/// <summary>
		/// Never returns max, where Unity's float Range includes it.
		/// </summary>
		public static float Range(float min, float max){
			return min + (float)source.NextDouble() * (max - min);
		}
	}

	public static class Resources {
		/// <summary>
		/// Reads Resources/name.* beside the program: a .txt file as a TextAsset, another file as
		/// an AudioClip, none as null.
		/// </summary>
		public static Object Load(string name){
			string[] files = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), name + ".*");
			if (files.Length == 0) return null;
			if (files[0].EndsWith(".txt")) return new TextAsset { name = name, text = File.ReadAllText(files[0]) };
			return new AudioClip { name = name };
		}

		public static T Load<T>(string name) where T : Object {
			return Load(name) as T;
		}
	}

	/// <summary>
	/// Settings held in memory for the run.
	/// </summary>
	public static class PlayerPrefs {
		private static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue){
			object value;
			return values.TryGetValue(key, out value) ? (int)value : defaultValue;
		}

		public static string GetString(string key, string defaultValue){
			object value;
			return values.TryGetValue(key, out value) ? (string)value : defaultValue;
		}

		public static void SetInt(string key, int value){
			values[key] = value;
		}

		public static void SetString(string key, string value){
			values[key] = value;
		}

		public static void DeleteAll(){
			values.Clear();
		}
	}

	public static class Debug {
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds {
		internal float seconds, until;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// A real download of the address through WebClient, file:// addresses included.
	/// </summary>
	public class WWW {
		public float progress;
		public string error;
		public bool isDone;

		public WWW(string url){
			WebClient client = new WebClient();
			client.DownloadProgressChanged += (sender, e) => this.progress = e.ProgressPercentage / 100f;
			// The downloaded bytes are dropped, where Unity's WWW keeps them as bytes and text.
			client.DownloadDataCompleted += (sender, e) => {
				if (e.Error != null) this.error = e.Error.Message;
				this.progress = 1;
				this.isDone = true;
			};
			client.DownloadDataAsync(new Uri(url));
		}
	}

	public static class Application {
		/// <summary>
		/// A writable field here, where Unity has a read-only property.
		/// </summary>
		public static string loadedLevelName;

		public static void LoadLevel(string name){
			SceneManagement.SceneManager.LoadScene(name);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>
		/// Destroys every object not kept by DontDestroyOnLoad.
		/// </summary>
		public static void LoadScene(string name){
			// Objects are destroyed at once, inside this call, where Unity finishes loading the
			// scene in the next frame.
			foreach (GameObject go in Engine.objects.ToArray()) {
				if (!go.kept) Object.Destroy(go);
			}
			Application.loadedLevelName = name;
		}
	}
}
