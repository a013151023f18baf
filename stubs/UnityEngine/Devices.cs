// Stand-in for the Unity engine: rendering, sound, particles, physics, GUI and Android calls, accepted and kept as plain values.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 1f, depth, fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f;
		public bool orthographic = true;
		public int cullingMask = -1, eventMask = -1;
		public Color backgroundColor = Color.black;
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public Rect pixelRect { get { return new Rect(0f, 0f, Screen.width, Screen.height); } }
		public static Camera main { get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); } }
		/// <summary>Orthographic projection: screen pixels to world units around the camera's position.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			// Only the orthographic projection is used here, so orthographic set to false and
			// fieldOfView change nothing, where Unity's perspective camera would project through
			// the field of view.
			Vector3 local = new Vector3((p.x / Screen.width * 2f - 1f) * orthographicSize * aspect, (p.y / Screen.height * 2f - 1f) * orthographicSize, p.z);
			return transform.TransformPoint(Vector3.Scale(local, Inverse(transform.lossyScale)));
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Vector3.Scale(transform.InverseTransformPoint(p), transform.lossyScale);
			return new Vector3((l.x / (orthographicSize * aspect) + 1f) * 0.5f * Screen.width, (l.y / orthographicSize + 1f) * 0.5f * Screen.height, l.z);
		}
		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
		public Vector3 ViewportToWorldPoint(Vector3 p) { return ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z)); }
		public Vector3 WorldToViewportPoint(Vector3 p) { return ScreenToViewportPoint(WorldToScreenPoint(p)); }
		static Vector3 Inverse(Vector3 s) { return new Vector3(s.x == 0f ? 0f : 1f / s.x, s.y == 0f ? 0f : 1f / s.y, s.z == 0f ? 0f : 1f / s.z); }
	}

	public class Texture : Object { public int width, height; public FilterMode filterMode; public TextureWrapMode wrapMode; }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		internal Texture2D() { }
		/// <summary>Takes the size from a PNG header; other data leaves the texture as it was.</summary>
		public bool LoadImage(byte[] data)
		{
			// Unity also accepts JPG data and decodes the pixels. Here neither happens and only
			// the size fields are read.
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			return true;
		}
		/// <summary>
		/// Apply does nothing here. Unity uploads the changed pixels to the graphics card.
		/// </summary>
		public void Apply() { }
	}
	public class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } }
	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
		public Color color = Color.white;
		public int renderQueue = 3000;
		public Material(Shader shader) { this.shader = shader; }
		/// <summary>
		/// Only shader, texture and colour are copied, while Unity's copy takes every property of
		/// the source. Offset, scale and render queue keep their defaults here.
		/// </summary>
		public Material(Material source) { shader = source.shader; mainTexture = source.mainTexture; color = source.color; }
		internal Material() { }
		/// <summary>
		/// The property name is ignored, so any name sets color, and in SetTexture any name sets
		/// mainTexture. Unity sets the named shader property instead.
		/// </summary>
		public void SetColor(string property, Color c) { color = c; }
		public void SetTexture(string property, Texture t) { mainTexture = t; }
	}
	public class Font : Object { public Material material; }
	public class Renderer : Component
	{
		public bool enabled = true;
		Material m_material;
		/// <summary>
		/// Unity's material getter gives the renderer its own copy of the shared material. Here
		/// material and sharedMaterial are one object, so a change through either shows through the
		/// other.
		/// </summary>
		public Material material { get { return m_material ?? (m_material = new Material()); } set { m_material = value; } }
		public Material sharedMaterial { get { return material; } set { m_material = value; } }
		public Material[] materials = new Material[0], sharedMaterials = new Material[0];
		public int sortingOrder;
		public string sortingLayerName = "Default";
		/// <summary>
		/// Always false here, while Unity reports true when a camera sees the renderer.
		/// </summary>
		public bool isVisible { get { return false; } }
	}
	public class MeshRenderer : Renderer { }
	public class TextMesh : Component { public string text = ""; public Font font; public Color color = Color.white; public int fontSize; }

	public class Collider : Component { public bool enabled = true, isTrigger; }
	public class BoxCollider : Collider { public Vector3 size = Vector3.one, center; }
	public class Rigidbody : Component { public bool isKinematic, useGravity = true; public Vector3 velocity; }

	public class AudioClip : Object { public float length; }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, playOnAwake = true;
		public float volume = 1f, pitch = 1f;
		bool playing;
		/// <summary>No sound device: playing lasts until Stop.</summary>
		public bool isPlaying { get { return playing && clip != null; } }
		public void Play() { playing = true; }
		/// <summary>
		/// The delay is ignored and playing starts at once, where Unity waits the given seconds.
		/// </summary>
		public void PlayDelayed(float delay) { playing = true; }
		/// <summary>
		/// PlayOneShot does nothing here, while Unity plays the clip once.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
	}

	public class ParticleSystem : Component
	{
		public bool loop = true, playOnAwake = true;
		public float emissionRate = 10f, duration = 5f, startDelay, playbackSpeed = 1f;
		bool playing;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		/// <summary>
		/// Clear does nothing here, while Unity removes the live particles.
		/// </summary>
		public void Clear() { }
	}

	public class AnimationEvent { public float time; public string functionName, stringParameter = string.Empty; public float floatParameter; public int intParameter; }
	public class AnimationClip : Object
	{
		public float length; public WrapMode wrapMode;
		public AnimationEvent[] events = new AnimationEvent[0];
		/// <summary>The clip lasts at least until its last event.</summary>
		public void AddEvent(AnimationEvent e)
		{
			var l = new List<AnimationEvent>(events) { e };
			l.Sort((a, b) => a.time.CompareTo(b.time));
			events = l.ToArray();
			length = Mathf.Max(length, e.time);
		}
	}
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	[Serializable] public class AnimationState { public string name; public AnimationClip clip; public float time, speed = 1f, length; public WrapMode wrapMode; public bool enabled; }
	/// <summary>
	/// Clips are kept by name. The playing state's time runs with the frames (Engine.Frame calls Tick); each event of its
	/// clip that the time passes calls the function of that name on the object's behaviours, with the parameter its type
	/// asks for; at the clip's end it stops (a Loop clip starts over). playAutomatically plays the default clip once the
	/// object is live. Stop rewinds; Play goes on from the state's time.
	/// </summary>
	public class Animation : Behaviour, IEnumerable
	{
		static readonly List<Animation> all = new List<Animation>();
		readonly List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		AnimationState current;
		bool autoPlayed;
		float fired = -1f;
		public Animation() { lock (all) all.Add(this); }
		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(s => s.name == newName);
			states.Add(new AnimationState { name = newName, clip = clip, length = clip == null ? 0f : clip.length });
		}
		public bool isPlaying { get { return current != null; } }
		public bool IsPlaying(string name) { return current != null && current.name == name; }
		public bool Play() { return Start(current ?? (clip != null ? states.Find(s => s.clip == clip) : null) ?? (states.Count > 0 ? states[0] : null)); }
		public bool Play(string name) { return Start(this[name]); }
		bool Start(AnimationState state)
		{
			current = state;
			fired = current != null && current.time > 0f ? current.time : -1f;
			return current != null;
		}
		public void Stop() { if (current != null) current.time = 0f; current = null; }
		public void Stop(string name) { if (IsPlaying(name)) Stop(); }
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

		internal static void Tick(float deltaTime)
		{
			Animation[] list;
			lock (all) { all.RemoveAll(a => a.destroyed); list = all.ToArray(); }
			foreach (Animation a in list)
			{
				if (a.m_go == null || a.m_go.asset || !a.isActiveAndEnabled) continue;
				if (!a.autoPlayed && a.playAutomatically && a.clip != null) { a.autoPlayed = true; a.Play(); }
				if (a.current != null) a.Advance(deltaTime);
			}
		}
		void Advance(float deltaTime)
		{
			AnimationState state = current;
			float to = state.time + deltaTime * state.speed, length = state.clip != null ? state.clip.length : state.length;
			foreach (AnimationEvent e in state.clip != null ? state.clip.events : new AnimationEvent[0])
			{
				if (e.time <= fired || e.time > to) continue;
				fired = state.time = e.time;
				Fire(e);
				if (current != state) return;
			}
			state.time = to;
			if (to < length) return;
			if ((state.clip != null ? state.clip.wrapMode : wrapMode) == WrapMode.Loop) { state.time = 0f; fired = -1f; }
			else Stop();
		}
		void Fire(AnimationEvent e)
		{
			foreach (MonoBehaviour b in gameObject.GetComponents<MonoBehaviour>())
				foreach (System.Reflection.MethodInfo m in b.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
				{
					var ps = m.GetParameters();
					if (m.Name != e.functionName || ps.Length > 1) continue;
					Type t = ps.Length == 0 ? null : ps[0].ParameterType;
					object arg = t == typeof(string) ? e.stringParameter : t == typeof(int) ? e.intParameter : t == typeof(float) ? (object)e.floatParameter : e;
					try { m.Invoke(b, t == null ? null : new[] { arg }); }
					catch (System.Reflection.TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
					break;
				}
		}
	}

	/// <summary>Immediate-mode buttons drawn by OnGUI, which the frame loop calls once a frame: a button is pressed in the frame after the host's Press names its text.</summary>
	public static class GUI
	{
		static string pressed;
		internal static string pressing;
		public static void Press(string text) { pressed = text; }
		internal static void BeginFrame() { pressing = pressed; pressed = null; }
		public static bool Button(Rect position, string text) { return text == pressing; }
		public static void Label(Rect position, string text) { }
	}
	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
	public static class Handheld
	{
		/// <summary>
		/// Vibrate and PlayFullScreenMovie do nothing here, where Unity vibrates the device or
		/// plays the movie over the screen.
		/// </summary>
		public static void Vibrate() { }
		public static void PlayFullScreenMovie(string path) { }
	}

	public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }
	/// <summary>No on-screen keyboard on a desktop: Open gives one that is never shown.</summary>
	public class TouchScreenKeyboard
	{
		public string text;
		public bool active, done, wasCanceled;
		public static bool hideInput;
		public static TouchScreenKeyboard Open(string text) { return new TouchScreenKeyboard { text = text }; }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type) { return Open(text); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline) { return Open(text); }
	}

	/// <summary>No Java runtime: calls do nothing and return default values (an inert object where one is asked for).</summary>
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return Inert<T>(); }
		public void CallStatic(string methodName, params object[] args) { }
		public T CallStatic<T>(string methodName, params object[] args) { return Inert<T>(); }
		public T Get<T>(string fieldName) { return Inert<T>(); }
		public T GetStatic<T>(string fieldName) { return Inert<T>(); }
		public void Dispose() { }
		static T Inert<T>() { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject("") : default(T); }
	}
	public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }
}
