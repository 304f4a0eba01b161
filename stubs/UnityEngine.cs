// Stand-in for the Unity engine: not the engine, only the members that the menu scene script
// calls, plus what the example needs to play the host (build a scene, advance the clock, deliver a
// click). Nothing is rendered; positions, alphas and active flags are kept so they can be read.
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x; this.y = y; this.z = z;
		}

		public float this[int axis]{
			get { return axis == 0 ? x : axis == 1 ? y : z; }
			set { if(axis == 0) x = value; else if(axis == 1) y = value; else z = value; }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public override string ToString(){
			return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a){
			this.r = r; this.g = g; this.b = b; this.a = a;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height){
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction){
			this.origin = origin; this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class GameObject
	{
		// The loaded scene's objects, for Find and Physics; Application.ClearScene empties it.
		internal static readonly List<GameObject> scene = new List<GameObject>();

		public string name;
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name){
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public void SetActive(bool value){
			active = value;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name){
			return scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;

		// World space: a child moves with its parent.
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class GUIText : Component
	{
		public string text = string.Empty;
		public int fontSize;
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;
	}

	public class MonoBehaviour : Component
	{
		// Calls the named method, private ones too, once the clock has passed the delay.
		public void Invoke(string methodName, float time){
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Time.Schedule(time, () => { method.Invoke(this, null); return false; });
		}

		public static void print(object message){
			Debug.Log(message);
		}
	}

	/// <summary>
	/// An orthographic camera looking along +z: orthographicSize is half the view's height in world
	/// units, and the width follows the screen's aspect.
	/// </summary>
	public class Camera : Component
	{
		public static Camera main;
		public float orthographicSize = 5;

		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 point){
			Vector3 at = transform.position;
			return new Ray(new Vector3(at.x + (point.x / Screen.width * 2 - 1) * halfWidth, at.y + (point.y / Screen.height * 2 - 1) * orthographicSize, at.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 point){
			Vector3 at = transform.position;
			return new Vector3(((point.x - at.x) / halfWidth + 1) / 2 * Screen.width, ((point.y - at.y) / orthographicSize + 1) / 2 * Screen.height, point.z - at.z);
		}
	}

	public static class Physics
	{
		// The nearest enabled box collider, on an object active in hierarchy, that the ray meets
		// within maxDistance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance){
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach(GameObject o in GameObject.scene){
				BoxCollider box = o.GetComponent<BoxCollider>();
				if(box == null || !box.enabled || !o.activeInHierarchy){
					continue;
				}
				float enter = 0, leave = nearest;
				for(int axis = 0; axis < 3; axis++){
					float low = o.transform.position[axis] - box.size[axis] / 2 - ray.origin[axis], high = low + box.size[axis], d = ray.direction[axis];
					if(d == 0){
						if(low > 0 || high < 0) leave = -1;
						continue;
					}
					enter = Math.Max(enter, Math.Min(low / d, high / d));
					leave = Math.Min(leave, Math.Max(low / d, high / d));
				}
				if(enter <= leave && (hitInfo.collider == null || enter < nearest)){
					nearest = enter;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public static class Input
	{
		// Set by the host for the one frame in which the primary button goes down.
		public static bool mouseButtonDown;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button){
			return button == 0 && mouseButtonDown;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	/// <summary>
	/// Kept in memory. As in Unity a key holds one type, and a Get of the other type returns the
	/// default.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> keys = new Dictionary<string, object>();

		public static bool HasKey(string key){ return keys.ContainsKey(key); }
		public static int GetInt(string key){ return keys.TryGetValue(key, out object value) && value is int i ? i : 0; }
		public static void SetInt(string key, int value){ keys[key] = value; }
		public static string GetString(string key){ return keys.TryGetValue(key, out object value) && value is string s ? s : string.Empty; }
		public static void SetString(string key, string value){ keys[key] = value; }
		public static void DeleteAll(){ keys.Clear(); }
	}

	public static class Application
	{
		// Set by LoadLevel; the host loads that scene after the frame.
		public static string levelToLoad;

		public static void LoadLevel(string name){
			levelToLoad = name;
		}

		// The host's call before it builds a scene: the old scene's objects, Invokes and tweens go.
		public static void ClearScene(){
			levelToLoad = null;
			GameObject.scene.Clear();
			Time.Clear();
		}
	}

	public static class Debug
	{
		// The engine's log goes to standard error, apart from what the game shows.
		public static void Log(object message){
			Console.Error.WriteLine(message);
		}
	}

	/// <summary>
	/// The clock that the host advances. Invokes and tween steps wait here and run in time order once
	/// the clock has passed them.
	/// </summary>
	public static class Time
	{
		class Entry { public float at; public Func<bool> step; }

		static readonly List<Entry> entries = new List<Entry>();
		public static float time;

		// step runs in the first frame at or after delay seconds from now, and again every frame
		// while it returns true.
		public static void Schedule(float delay, Func<bool> step){
			entries.Add(new Entry { at = time + delay, step = step });
		}

		public static void Advance(float seconds){
			time += seconds;
			foreach(Entry entry in entries.Where(e => e.at <= time).OrderBy(e => e.at).ToList()){
				if(!entry.step()) entries.Remove(entry);
			}
		}

		internal static void Clear(){
			entries.Clear();
		}
	}
}
