// Stand-in for the Unity engine, not Unity: only the members the game's scripts call, and Host, the host's side.
// It renders nothing (each GUI call is a line of text in Host.Drawn: where, its text, its alpha below 1), plays no sound and simulates no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine{
	public class Object{
		public string name;
		internal bool dead, kept;
		public static implicit operator bool(Object o){ return o != null && !o.dead; }
		/// <summary>
		/// Destruction takes effect at once, so the object tests false right away; Unity delays
		/// destruction until after the current Update loop.
		/// </summary>
		public static void Destroy(Object o){ o.dead = true; if(o is GameObject g)foreach(var c in g.components)c.dead = true; }
		public static void DontDestroyOnLoad(Object o){ o.kept = true; }
		public static Object FindObjectOfType(Type type){
			foreach(var o in Host.Scene)if(o && o.GetComponent(type) is Component c)return c;
			return null;
		}
		// Copies the object and its components; fields that pointed at the original or its parts point at the copy's.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			var from = (GameObject)original;
			var copy = new GameObject(from.name){tag = from.tag};
			var map = new Dictionary<object, object>{{from, copy}};
			copy.components.Clear();
			foreach(var c in from.components){ var k = (Component)c.MemberwiseClone(); k.gameObject = copy; copy.components.Add(k); map[c] = k; }
			foreach(var c in copy.components)foreach(var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if(f.GetValue(c) is Object v && map.ContainsKey(v))f.SetValue(c, map[v]);
			copy.transform = (Transform)copy.components[0];
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach(var c in copy.components)Host.Call(c, "Awake");
			return copy;
		}
	}
	public class GameObject : Object{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		public GameObject(string name){ this.name = name; Host.Scene.Add(this); transform = AddComponent<Transform>(); }
		public Animation animation{ get{ return GetComponent<Animation>(); } }
		public Component GetComponent(Type type){ return components.Find(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component{ return GetComponent(typeof(T)) as T; }
		public T AddComponent<T>() where T : Component, new(){
			var c = new T{gameObject = this};
			components.Add(c);
			Host.Call(c, "Awake");
			return c;
		}
		public static GameObject FindGameObjectWithTag(string tag){ return Host.Scene.Find(o => o && o.tag == tag); }
	}
	public class Component : Object{
		public GameObject gameObject;
		public Transform transform{ get{ return gameObject.transform; } }
		public Rigidbody rigidbody{ get{ return GetComponent<Rigidbody>(); } }
		public Component GetComponent(Type type){ return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component{ return gameObject.GetComponent<T>(); }
	}
	public class Transform : Component{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 forward{ get{ return new Vector3((float)Math.Sin(rotation.yaw), 0, (float)Math.Cos(rotation.yaw)); } }
	}
	public class MonoBehaviour : Component{
		internal bool started;
		public void StartCoroutine(IEnumerator routine){ Host.Resume(new Host.Routine{owner = this, steps = routine}); }
	}
	// A collider is a point at its object's position.
	public class Collider : Component{}
	public class Rigidbody : Component{
		/// <summary>
		/// Applies no force, where Unity pushes the rigidbody.
		/// </summary>
		public void AddForce(Vector3 force){}
	}
	public class AnimationState{
		public float speed = 1;
	}
	public class Animation : Component{
		public string playing;
		private Dictionary<string, AnimationState> states;
		public AnimationState this[string name]{ get{
			states = states ?? new Dictionary<string, AnimationState>();
			// An unknown name gets a new state here, where Unity gives null.
			if(!states.ContainsKey(name))states[name] = new AnimationState();
			return states[name];
		} }
		/// <summary>
		/// Only records the name, where Unity blends to the clip over time.
		/// </summary>
		public void CrossFade(string name){ playing = name; }
	}
	public class AudioClip : Object{}
	public class AudioSource : Component{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position){}
	}
	public class Texture2D : Object{}

	public struct Vector3{
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero{ get{ return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
		public float magnitude{ get{ return (float)Math.Sqrt(Dot(this, this)); } }
		public Vector3 normalized{ get{ return magnitude > 1e-5f ? this * (1 / magnitude) : zero; } }
		public static float Distance(Vector3 a, Vector3 b){ return (a - b).magnitude; }
		public static float Dot(Vector3 a, Vector3 b){ return a.x * b.x + a.y * b.y + a.z * b.z; }
		public override string ToString(){ return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}
	// The scripts only turn around Y, so a rotation is just its angle around Y, in radians.
	public struct Quaternion{
		public float yaw;
		public static Quaternion identity{ get{ return new Quaternion(); } }
		public static Quaternion LookRotation(Vector3 forward){ return new Quaternion{yaw = (float)Math.Atan2(forward.x, forward.z)}; }
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t){ return new Quaternion{yaw = a.yaw + (float)Math.IEEERemainder(b.yaw - a.yaw, 2 * Math.PI) * Math.Clamp(t, 0, 1)}; }
	}
	public static class Random{
		private static System.Random random = new System.Random();
		public static int Range(int min, int max){ return random.Next(min, max); }
	}
	public static class Time{
		public static float time, deltaTime, timeScale = 1;
	}
	public static class Physics{
		public static Collider[] OverlapSphere(Vector3 position, float radius){
			var hits = new List<Collider>();
			foreach(var o in Host.Scene)
				if(o && o.GetComponent(typeof(Collider)) is Collider c && Vector3.Distance(o.transform.position, position) <= radius)hits.Add(c);
			return hits.ToArray();
		}
	}
	public class WaitForSeconds{
		public float seconds;
		public WaitForSeconds(float seconds){ this.seconds = seconds; }
	}

	public enum TextAnchor{ UpperLeft, UpperRight, MiddleCenter }
	public enum KeyCode{ None, Escape }
	public class GUIStyle{
		public int fontSize;
		public TextAnchor alignment;
	}
	public class GUISkin : Object{
		public GUIStyle label = new GUIStyle(), box = new GUIStyle(), button = new GUIStyle();
	}
	public struct Rect{
		public float x, y;
		/// <summary>
		/// Width and height are dropped, though Unity's Rect keeps them.
		/// </summary>
		public Rect(float x, float y, float width, float height){ this.x = x; this.y = y; }
	}
	public struct Color{
		public float a;
		public Color(float r, float g, float b, float a){ this.a = a; }
	}
	public static class GUI{
		public static GUISkin skin;
		public static Color color;
		private static void Draw(string what, Rect at, string text){
			Host.Drawn.Add(what + " (" + at.x + ", " + at.y + ") " + text + (color.a < 1 ? " alpha " + color.a.ToString("F2") : ""));
		}
		public static void Box(Rect position, string text){ Draw("Box", position, text); }
		public static void Label(Rect position, string text){ Draw("Label", position, text); }
		/// <summary>
		/// Returns true when Host.Clicked equals the trimmed label, not on a mouse click as in
		/// Unity.
		/// </summary>
		public static bool Button(Rect position, string text){ Draw("Button", position, text); return text.Trim() == Host.Clicked; }
		public static void DrawTexture(Rect position, Texture2D image){ Draw("Texture", position, image ? image.name : ""); }
	}
	public static class Screen{
		/// <summary>
		/// A fixed size, where Unity reports the real screen.
		/// </summary>
		public static int width = 1280, height = 720;
		public static bool lockCursor;
	}
	public static class Input{
		public static bool GetKeyDown(KeyCode key){ return key == Host.Pressed; }
	}
	public static class Application{
		public static void LoadLevel(int index){ Host.next = index; }
		/// <summary>
		/// OpenURL and Quit only record the call in Host, where Unity opens the address and closes
		/// the player.
		/// </summary>
		public static void OpenURL(string url){ Host.OpenedURL = url; }
		public static void Quit(){ Host.QuitCalled = true; }
	}

	// The host's side: levels laid out by index, frames one at a time, and what the player presses, clicks and sees.
	public static class Host{
		public class Routine{ public MonoBehaviour owner; public IEnumerator steps; public float until; }
		public static float Step = 0.02f;
		public static Dictionary<int, Action> Levels = new Dictionary<int, Action>();
		public static List<GameObject> Scene = new List<GameObject>();
		public static List<string> Drawn = new List<string>();
		public static int Level;
		public static KeyCode Pressed;
		public static string Clicked, OpenedURL;
		public static bool QuitCalled;
		internal static int next = -1;
		private static List<Routine> routines = new List<Routine>();
		public static void Start(int level){
			Scene.Clear();
			routines.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			OpenedURL = null;
			QuitCalled = false;
			Load(level);
		}
		// Runs one frame; a key or button set before it counts for this frame only.
		public static void Frame(){
			// Each frame lasts a fixed Step, 0.02 s scaled by timeScale, where Unity measures real
			// time.
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			var live = new List<MonoBehaviour>();
			foreach(var o in Scene)foreach(var c in o.components)if(c is MonoBehaviour m)live.Add(m);
			foreach(var m in live)if(m && !m.started){ m.started = true; Call(m, "Start"); }
			foreach(var m in live)if(m)Call(m, "Update");
			foreach(var r in routines.ToArray())if(!r.owner)routines.Remove(r); else if(Time.time >= r.until)Resume(r);
			Drawn.Clear();
			// OnGUI runs once per frame, where Unity may call it several times for its events.
			foreach(var m in live)if(m){ GUI.color = new Color(1, 1, 1, 1); Call(m, "OnGUI"); }
			Pressed = KeyCode.None;
			Clicked = null;
			Scene.RemoveAll(o => o.dead);
			if(next >= 0)Load(next);
		}
		internal static void Resume(Routine r){
			routines.Remove(r);
			if(!r.steps.MoveNext())return;
			r.until = Time.time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
			routines.Add(r);
		}
		private static void Load(int level){
			next = -1;
			foreach(var o in Scene)if(!o.kept)Object.Destroy(o);
			Scene.RemoveAll(o => o.dead);
			Level = level;
			Levels[level]();
		}
		// Keeps an object out of the scene, as a prefab that Object.Instantiate copies.
		public static void Prefab(GameObject o){ Scene.Remove(o); }
		/// <summary>
		/// GetMethod with parameter types finds public methods only, while Unity also calls private
		/// ones.
		/// </summary>
		internal static void Call(object target, string method){ target.GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(target, null); }
	}
}
