// Stand-in for the Unity engine's components and services that the game's scripts call (Unity 4 API):
// physics bodies without a simulation, renderers, audio, the animator, input fed by the host,
// immediate-mode GUI recorded for the host, PlayerPrefs in memory, and the application calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None, FreezeAll }
	public enum KeyCode { None, Escape }
	public enum AndroidActivityIndicatorStyle { Large }

	public class Rigidbody : Component
	{
		public float drag;
		public RigidbodyConstraints constraints;
		public Vector3 angularVelocity, force;
		/// <summary>
		/// Forces only add up in force and nothing moves the body, unlike Unity's physics.
		/// </summary>
		public void AddForce(Vector3 f) { force = force + f; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
	}

	public class Collider : Component { public bool isTrigger; }
	public class Collision { public Collider collider; }
	public class Renderer : Component { public Material material; }
	public class SpriteRenderer : Renderer { public Sprite sprite; }
	public class Material : Object { public Color color = new Color(1, 1, 1, 1); public Texture mainTexture; }
	public class Texture : Object { public int width, height; }
	public class Sprite : Object { }
	public class TextMesh : Component { public string text; }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool loop;
		public AudioClip clip;
		public void Play() { Console.WriteLine("audio: " + gameObject.name + " plays " + clip.name + (loop ? " (loop)" : "")); }
		public void Stop() { Console.WriteLine("audio: " + gameObject.name + " stops"); }
		public void PlayOneShot(AudioClip c) { Console.WriteLine("audio: " + gameObject.name + " plays " + c.name + " once"); }
	}

	public struct AnimatorStateInfo
	{
		public string name;
		public bool IsName(string n) { return n == name; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, float> floats = new Dictionary<string, float>();
		string state = "";
		/// <summary>
		/// Setting a bool true makes the state "Base Layer." plus its name at once; in Unity the
		/// state changes only through the controller's transitions.
		/// </summary>
		public void SetBool(string n, bool v) { bools[n] = v; if (v) state = "Base Layer." + n; }
		public void SetFloat(string n, float v) { floats[n] = v; }
		public float GetFloat(string n) { float v; return floats.TryGetValue(n, out v) ? v : 0; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { name = state }; }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Returns the first live camera, not the first one tagged MainCamera as in Unity.
		/// </summary>
		public static Camera main { get { foreach (var b in Engine.live<Camera>()) return b; return null; } }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AddComponentMenu : Attribute { public AddComponentMenu(string path) { } }

	public static class Physics { public static Vector3 gravity = new Vector3(0, -9.81f, 0); }

	public static class Time
	{
		public static float timeScale = 1, deltaTime, time;
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool down, held, up;
		public static KeyCode key;
		/// <summary>
		/// The button number is ignored, so every button reads the same press, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return down; }
		public static bool GetMouseButton(int button) { return held; }
		public static bool GetMouseButtonUp(int button) { return up; }
		public static bool GetKeyDown(KeyCode k) { return key == k; }
	}

	public class GUIStyle { public string name; }

	public static class GUI
	{
		public static Matrix4x4 matrix;
		public static List<string> drawn = new List<string>();
		public static string typed;
		internal static Vector3 press;
		internal static bool taken;

		static bool inside(Rect r, Vector3 p)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y, 0)), b = matrix.MultiplyPoint3x4(new Vector3(r.x + r.width, r.y + r.height, 0));
			float y = Screen.height - p.y;
			return p.x >= a.x && p.x <= b.x && y >= a.y && y <= b.y;
		}

		public static bool Button(Rect r, string text, GUIStyle style)
		{
			drawn.Add("button " + style.name + " " + r);
			if (taken || !Input.up || !inside(r, press) || !inside(r, Input.mousePosition)) return false;
			return taken = true;
		}

		public static void DrawTexture(Rect r, Texture t) { drawn.Add("texture " + t.name + " " + r); }
		public static void Label(Rect r, string text, GUIStyle style) { drawn.Add("label \"" + text + "\" " + style.name + " " + r); }

		public static string TextField(Rect r, string text, GUIStyle style)
		{
			if (typed != null) { text = typed; typed = null; }
			drawn.Add("textfield \"" + text + "\" " + style.name + " " + r);
			return text;
		}
	}

	public static class PlayerPrefs
	{
		public static SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		public static int GetInt(string key, int fallback = 0) { object v; return values.TryGetValue(key, out v) ? (int)v : fallback; }
		public static void SetInt(string key, int v) { values[key] = v; }
		public static string GetString(string key, string fallback = "") { object v; return values.TryGetValue(key, out v) ? (string)v : fallback; }
		public static void SetString(string key, string v) { values[key] = v; }
	}

	public static class Application
	{
		public static string loadedLevelName;
		internal static string next_level;
		public static bool quit;
		public static void LoadLevel(string name) { next_level = name; }
		public static void OpenURL(string url) { Console.WriteLine("url: " + url); }
		public static void Quit() { Console.WriteLine("quit"); quit = true; }
	}

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { Console.WriteLine("activity indicator style: " + style); }
		public static void StartActivityIndicator() { Console.WriteLine("activity indicator started"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("log: " + message); }
	}
}
