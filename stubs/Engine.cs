// Stand-in for the Unity engine's player loop, for the host program that plays the engine's part:
// scenes built by the host's builders, the frame loop (Awake, OnEnable, Start, FixedUpdate and the
// physics each fixed step, Update, coroutines, LateUpdate, OnGUI), level loading at the end of a
// frame, and messages found by method name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// The frame's length in seconds; the physics steps once every fixed_step of them.
		public static float step = 0.02f;
		public const float fixed_step = 0.02f;
		static float physics_due;
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static Action physics;
		internal static bool building;
		static int frame;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; public int after; }
		static List<Routine> routines = new List<Routine>();

		public static IEnumerable<GameObject> all(bool active_only)
		{
			var stack = new Stack<GameObject>(objects.AsEnumerable().Reverse());
			while (stack.Count > 0)
			{
				var o = stack.Pop();
				if (o.destroyed || active_only && !o.activeSelf) continue;
				yield return o;
				for (int i = o.transform.childCount - 1; i >= 0; i--) stack.Push(o.transform.GetChild(i).gameObject);
			}
		}

		public static IEnumerable<T> live<T>() where T : Component
		{
			return all(true).SelectMany(o => o.components.OfType<T>()).Where(c => !c.destroyed).ToList();
		}

		public static GameObject find(string name) { return all(true).FirstOrDefault(o => o.name == name); }

		public static void load(string name)
		{
			foreach (var o in objects.ToArray()) Object.Destroy(o);
			routines.Clear();
			Application.loadedLevelName = name;
			Console.WriteLine("scene: " + name);
			building = true;
			scenes[name]();
			building = false;
			foreach (var o in objects.ToArray()) if (o.activeSelf) activate(o);
		}

		internal static void activate(GameObject o)
		{
			foreach (var b in o.components.OfType<MonoBehaviour>().ToArray())
			{
				if (!b.awoken) { b.awoken = true; call(b, "Awake"); }
				call(b, "OnEnable");
			}
			foreach (var t in o.transform.children.ToArray()) if (t.gameObject.activeSelf) activate(t.gameObject);
		}

		internal static GameObject clone(GameObject o, Dictionary<object, object> map)
		{
			var c = new GameObject(map.Count == 0 ? o.name + "(Clone)" : o.name);
			map[o] = c;
			map[o.transform] = c.transform;
			c.activeSelf = o.activeSelf;
			c.transform.localPosition = o.transform.localPosition;
			c.transform.localRotation = o.transform.localRotation;
			c.transform.localScale = o.transform.localScale;
			foreach (var comp in o.components.Where(x => !(x is Transform)))
			{
				var n = (Component)Activator.CreateInstance(comp.GetType());
				n.gameObject = c;
				c.components.Add(n);
				map[comp] = n;
			}
			foreach (var child in o.transform.children) clone(child.gameObject, map).transform.parent = c.transform;
			return c;
		}

		static MethodInfo method(object target, string name, int count)
		{
			return target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == count);
		}

		// Calls a magic method by name, public or private; an exception is logged, as Unity does, and play goes on.
		public static object call(object target, string name, params object[] args)
		{
			var m = method(target, name, args.Length);
			return m == null ? null : invoke(target, m, args);
		}

		static object invoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { report(target, m.Name, e.InnerException); return null; }
		}

		static void report(object target, string name, Exception e)
		{
			Console.WriteLine("exception in " + target.GetType().Name + "." + name + ": " + e.GetType().Name + ": " + e.Message);
		}

		/// <summary>
		/// Only methods taking exactly one parameter are found. Unity's SendMessage also reaches a
		/// receiver declared with no parameters.
		/// </summary>
		public static bool send(GameObject o, string name, object arg)
		{
			bool received = false;
			foreach (var c in o.components.ToArray())
			{
				var m = method(c, name, 1);
				if (m == null) continue;
				received = true;
				invoke(c, m, new[] { arg });
			}
			return received;
		}

		internal static void start_coroutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			if (advance(r)) routines.Add(r);
		}

		static bool advance(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) return false;
			}
			catch (Exception e) { report(r.owner, r.body.GetType().Name, e); return false; }
			var wait = r.body.Current as WaitForSeconds;
			r.until = Time.time + (wait == null ? 0 : wait.seconds);
			r.after = frame;
			return true;
		}

		public static void frame_once()
		{
			frame++;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			if (Input.down) GUI.press = Input.mousePosition;
			foreach (var b in live<MonoBehaviour>().Where(b => !b.started))
			{
				b.started = true;
				var routine = call(b, "Start") as IEnumerator;
				if (routine != null) start_coroutine(b, routine);
			}
			// The backlog grows by the unscaled frame length, so FixedUpdate and the physics keep
			// running when Time.timeScale is 0; in Unity that stops them.
			for (physics_due += step; physics_due > fixed_step - 0.0001f; physics_due -= fixed_step)
			{
				// Time.deltaTime stays the frame's length during these calls, whereas Unity
				// reports the fixed step inside FixedUpdate.
				foreach (var b in live<MonoBehaviour>()) call(b, "FixedUpdate");
				if (physics != null) physics();
			}
			foreach (var b in live<MonoBehaviour>()) call(b, "Update");
			foreach (var r in routines.ToArray())
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.after < frame && Time.time >= r.until - 0.0001f && !advance(r)) routines.Remove(r);
			foreach (var b in live<MonoBehaviour>()) call(b, "LateUpdate");
			GUI.drawn.Clear();
			GUI.taken = false;
			foreach (var b in live<MonoBehaviour>()) call(b, "OnGUI");
			if (Application.next_level != null)
			{
				var name = Application.next_level;
				Application.next_level = null;
				load(name);
			}
		}

		// Lets the given seconds of game time pass, frame by frame.
		public static void wait(float seconds)
		{
			float end = Time.time + seconds - 0.0001f;
			while (Time.time < end && !Application.quit) frame_once();
		}
	}
}
