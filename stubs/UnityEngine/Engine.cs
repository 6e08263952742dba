// Stand-in for the Unity engine (not Unity's code): the objects, components and frame loop that the
// scripts call, so they can run without the engine. Engine is the host's part and not Unity's.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// In this stub, Destroy takes effect at once and casts its argument to GameObject, so
		/// passing a component fails. Unity delays destruction until after the current frame's
		/// update and also accepts components.
		/// </summary>
		public static void Destroy(Object obj){
			GameObject go = (GameObject)obj;
			if (go.destroyed) return;
			go.destroyed = true;
			Engine.objects.Remove(go);
			foreach (Component c in go.components) {
				if (c.awoken && go.activeSelf) Engine.Send(c, "OnDisable");
			}
		}

		public static void DontDestroyOnLoad(Object target){
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		public static T[] FindObjectsOfType<T>(){
			return Engine.Live().OfType<T>().ToArray();
		}
	}

	public class ScriptableObject : Object {}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return this.gameObject.transform; } }

		public T GetComponent<T>(){
			return this.gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(string methodName){
			this.StartCoroutine((IEnumerator)Engine.Find(this.GetType(), methodName).Invoke(this, null));
		}

		public void StartCoroutine(IEnumerator routine){
			Engine.Step(this, routine);
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool destroyed, kept;
		private bool active = true;
		public Transform transform;

		public GameObject(string name){
			this.name = name;
			this.transform = this.AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return this.active; } }

		/// <summary>
		/// SetActive sends no OnEnable or OnDisable here, unlike Unity.
		/// </summary>
		public void SetActive(bool value){
			this.active = value;
		}

		/// <summary>
		/// Awake and OnEnable wait for the next Engine.Frame here, while Unity calls them inside
		/// AddComponent on an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new(){
			T c = new T();
			c.gameObject = this;
			c.name = this.name;
			this.components.Add(c);
			Engine.fresh.Add(c);
			return c;
		}

		public T GetComponent<T>(){
			return this.components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName){
			foreach (Component c in this.components.ToArray()) Engine.Send(c, methodName);
		}

		public static GameObject Find(string name){
			return Engine.objects.Find(o => o.active && o.name == name);
		}
	}

	/// <summary>
	/// The host's part: runs the frames of the scripts' lifecycle and their coroutines on a stand-in clock.
	/// </summary>
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> fresh = new List<Component>();
		private static List<KeyValuePair<MonoBehaviour, IEnumerator>> routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		private static float time;

		/// <summary>
		/// Awake and OnEnable of new components, Start of those not started, Update, then the
		/// coroutines whose wait is over; then the clock moves on by the seconds given.
		/// </summary>
		public static void Frame(float seconds){
			foreach (Component c in fresh.ToArray()) {
				fresh.Remove(c);
				c.awoken = true;
				Send(c, "Awake");
				Send(c, "OnEnable");
			}
			foreach (Component c in Live()) {
				if (!c.started && Alive(c)) {
					c.started = true;
					Send(c, "Start");
				}
			}
			foreach (Component c in Live()) {
				if (Alive(c)) Send(c, "Update");
			}
			foreach (var r in routines.ToArray()) {
				if (Ready(r.Value.Current)) {
					routines.Remove(r);
					Step(r.Key, r.Value);
				}
			}
			time += seconds;
		}

		/// <summary>
		/// Destroys every object and sets the clock to 0.
		/// </summary>
		public static void Reset(){
			foreach (GameObject go in objects.ToArray()) Object.Destroy(go);
			fresh.Clear();
			routines.Clear();
			time = 0;
		}

		internal static Component[] Live(){
			return objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToArray();
		}

		private static bool Alive(Component c){
			return !c.gameObject.destroyed && c.gameObject.activeSelf;
		}

		private static bool Ready(object wait){
			WaitForSeconds w = wait as WaitForSeconds;
			WWW www = wait as WWW;
			return (w == null || time >= w.until) && (www == null || www.isDone);
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine){
			if (owner.gameObject.destroyed || !routine.MoveNext()) return;
			WaitForSeconds w = routine.Current as WaitForSeconds;
			if (w != null) w.until = time + w.seconds;
			routines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine));
		}

		internal static MethodInfo Find(System.Type type, string methodName){
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (; type != null; type = type.BaseType) {
				MethodInfo m = type.GetMethod(methodName, flags, null, System.Type.EmptyTypes, null);
				if (m != null) return m;
			}
			return null;
		}

		internal static void Send(Component c, string methodName){
			MethodInfo m = Find(c.GetType(), methodName);
			if (m != null) m.Invoke(c, null);
		}
	}
}
