// The host: plays the engine's part for the game's scripts. It builds each scene in code, as its
// scene file would, and turns the commands read from standard input into the touch screen, the
// animation curves and the physics.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene the scripts expect, then drives them from standard input, one command per
/// line. Engine.load calls the builder registered for a scene name and then wakes the active
/// objects. Each builder creates objects with make and add, wires the scripts' fields and ends with
/// fill_placeholders. Most commands set Input or GUI state and run frames. ball and hit instead
/// queue closures in reports, which the physics delegate runs at the next fixed step before it
/// sends OnCollisionStay for each entry in contacts.
/// </summary>
public static class Program
{
	/// <summary>
	/// The position is set after parenting, through the world-space setter, so x, y and z are world
	/// coordinates whatever the parent: flag1, made at (0, 0, 500) under green1, sits there in the
	/// world.
	/// </summary>
	static GameObject make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	static T add<T>(GameObject o) where T : Component, new() { return o.AddComponent<T>(); }

	static void collider(string name, GameObject parent, bool trigger, float x, float z)
	{
		add<Collider>(make(name, parent, x, 0, z)).isTrigger = trigger;
	}

	// Each Texture, Sprite, AudioClip, Material and GUIStyle field left empty gets a blank placeholder named after the field.
	static void fill_placeholders()
	{
		// Inactive objects are walked too, so the hidden prefabs and help items are filled. Only
		// public fields that are still null are touched, so materials already wired keep theirs.
		foreach (var c in Engine.all(false).SelectMany(o => o.components).ToList())
			foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(c) == null))
				if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle { name = f.Name });
				else if (new[] { typeof(Texture), typeof(Sprite), typeof(AudioClip), typeof(Material) }.Contains(f.FieldType))
				{
					var v = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
					v.name = f.Name;
					var t = v as Texture;
					// Placeholder textures get 128 by 128, so a script reading width or height
					// gets that rather than 0.
					if (t != null) t.width = t.height = 128;
					f.SetValue(c, v);
				}
	}

	// The golfers' materials are assets: one set for the whole run, worn in the menu and the course alike.
	static readonly Material mail_top_mat = new Material { name = "mail_top_mat" }, mail_bottom_mat = new Material { name = "mail_bottom_mat" },
		vincent_mat = new Material { name = "vincent_mat" };

	static GameObject wear(GameObject o, Material m)
	{
		add<Renderer>(o).material = m;
		return o;
	}

	// mail, in its top and its bottom, then vin, under the parent.
	static void golfers(GameObject parent)
	{
		wear(make("mail_bottom", wear(make("mail", parent), mail_top_mat)), mail_bottom_mat);
		wear(make("vin", parent), vincent_mat);
	}

	static void build_menu()
	{
		var m = make("menu");
		var script = add<menu>(m);
		add<AudioSource>(m);
		script.characters = make("characters");
		add<ObjectRotator>(script.characters).y = 1;
		script.mail_top_mat = mail_top_mat;
		script.mail_bottom_mat = mail_bottom_mat;
		script.vincent_mat = vincent_mat;
		golfers(script.characters);
		script.background = make("background");
		add<SpriteRenderer>(script.background);
		fill_placeholders();
	}

	static void build_course()
	{
		var prefabs = make("prefabs");
		// prefabs is switched off while building, so Engine.load never wakes its children and
		// ball() never finds ball_pre; only its clones take part in play.
		prefabs.SetActive(false);
		var golfer = make("golfer");
		var b = add<banda>(golfer);
		add<Animator>(golfer);
		add<AudioSource>(golfer);
		var c = add<controller>(make("controller"));
		add<AudioSource>(c.gameObject);
		golfers(golfer);
		// Relies on golfers making mail before vin, so index 0 is mail and index 1 is vin.
		c.mail = golfer.transform.GetChild(0).gameObject;
		c.vin = golfer.transform.GetChild(1).gameObject;
		var cam = make("Main Camera", null, 0, 12, -50);
		add<Camera>(cam);
		b.auto_aim = add<AutoAim>(cam);
		b.auto_aim.heightDamping = 2;
		b.club_bag = make("club_bag", golfer);
		for (int i = 0; i < 3; i++)
		{
			var set = make("bag" + (i + 1), b.club_bag);
			add<Renderer>(set);
			foreach (var club in new[] { "putter", "wood", "iron" }) add<Renderer>(make(club, set));
		}
		string[] holes = { "par3_1", "par4_1", "par5_1", "par3_2", "par4_2", "par5_2", "par3_3", "par4_3", "par5_3" };
		// Hole i's marker sits at x = 40·i and its tee three units to the left: i = 2 gives (80,
		// 0, 0) and (77, 0, 0).
		for (int i = 0; i < 9; i++)
		{
			b.hole_trans[i] = make(holes[i], null, i * 40, 0, 0);
			b.banda_tee_pos[i] = make("banda_tee_pos", null, i * 40 - 3, 0, 0).transform;
		}
		b.flag1 = make("flag1", make("green1"), 0, 0, 500);
		b.point1 = make("point1", b.flag1.transform.parent.gameObject, 0, 0, 500);
		b.flag2 = make("flag2", make("green2"), 300, 0, 500);
		b.point2 = make("point2", b.flag2.transform.parent.gameObject, 300, 0, 500);
		// par4 plays every hole to flag1, so its scene keeps green2 hidden.
		b.flag2.transform.parent.gameObject.SetActive(Application.loadedLevelName != "par4");
		add<Renderer>(b.flag1);
		add<Renderer>(b.flag2);
		// Both hole triggers share a name, and Engine.find returns the first active match. green1
		// comes first in the walk, so hit hole reaches flag1's trigger.
		collider("hole", b.flag1, true, 0, 500);
		collider("hole", b.flag2, true, 300, 500);
		// Terrain and bunker are solid, so hit gives the ball a lasting contact; Water and range
		// are triggers and only send OnTriggerEnter.
		collider("Terrain", null, false, 0, 0);
		collider("bunker", null, false, 150, 450);
		collider("Water", null, true, 150, 250);
		collider("range", null, true, -200, 250);
		b.help_item = make("help_item");
		var help = add<help_anim_controller>(b.help_item);
		add<SpriteRenderer>(b.help_item);
		help.text_ = make("text_", b.help_item);
		add<SpriteRenderer>(help.text_);
		b.help_item.SetActive(false);
		b.help_item1 = make("help_item1");
		b.help_item1.SetActive(false);
		b.kaala_plane = make("kaala_plane", cam);
		add<Renderer>(b.kaala_plane);
		b.pb_pb = make("pb_pb", cam);
		b.pb_pb_bg = make("pb_pb_bg", cam);
		add<Renderer>(b.pb_pb);
		add<Renderer>(b.pb_pb_bg);
		b.pb_pb.SetActive(false);
		b.pb_pb_bg.SetActive(false);
		// Beside the ball that the camera trails in the input state: (-3, 0, 0) at hole 1.
		b.idle_transform_banda = make("idle_transform_banda", cam, -3, 12, 0);
		b.gaind = make("gaind", golfer);
		add<Renderer>(b.gaind);
		b.ball_pre = make("ball_pre", prefabs);
		var ball = add<ball_script>(b.ball_pre);
		add<Rigidbody>(b.ball_pre);
		ball.water_fountain = make("water_fountain", prefabs);
		ball.water_splash = make("water_splash", prefabs);
		b.panga_display = make("panga_display", prefabs);
		var banner = make("0", b.panga_display);
		add<TextMesh>(banner);
		add<panga_text>(banner);
		b.con_display = make("con_display", prefabs);
		fill_placeholders();
	}

	static void show()
	{
		// GUI.drawn holds only the last frame's OnGUI output, since frame_once clears it just
		// before OnGUI.
		foreach (var line in GUI.drawn) Console.WriteLine(line);
		foreach (var o in Engine.all(true))
		{
			var r = o.GetComponent<Renderer>();
			var body = o.GetComponent<Rigidbody>();
			var anim = o.GetComponent<Animator>();
			var text = o.GetComponent<TextMesh>();
			// Objects with nothing visible or physical are skipped, except clones, which are
			// always listed so spawned objects show up even when bare.
			if (r == null && body == null && anim == null && text == null && o.GetComponent<Camera>() == null && !o.name.EndsWith("(Clone)")) continue;
			var line = o.name + " at " + o.transform.position + " rot " + o.transform.eulerAngles + " scale " + o.transform.localScale;
			if (r is SpriteRenderer) line += " sprite " + ((SpriteRenderer)r).sprite?.name;
			else if (r != null && r.material.mainTexture != null) line += " texture " + r.material.mainTexture.name;
			if (text != null) line += " text \"" + text.text + "\"";
			if (body != null) line += " force " + body.force + " drag " + body.drag.ToString("F1") + " " + body.constraints;
			if (anim != null) line += " state " + anim.GetCurrentAnimatorStateInfo(0).name;
			Console.WriteLine(line);
		}
		Console.WriteLine("gravity " + Physics.gravity);
	}

	/// <summary>
	/// The walk skips inactive subtrees, so the prefab is never returned; the result is null until
	/// a ball has been spawned.
	/// </summary>
	static GameObject ball() { return Engine.all(true).FirstOrDefault(o => o.GetComponent<ball_script>() != null); }

	/// <summary>
	/// Solid colliders the ball touches now; a ball command ends them all with OnCollisionExit.
	/// </summary>
	static Collision[] contacts = new Collision[0];

	// What the physics reports at its next step, after the scripts' FixedUpdate, as in Unity.
	static List<Action> reports = new List<Action>();

	static void input(bool down, bool held, bool up, float x, float y)
	{
		Input.down = down;
		Input.held = held;
		Input.up = up;
		// Commands give y from the top of the screen, Input from the bottom: y = 100 on the
		// 800-pixel screen becomes 700, and GUI.inside flips it back.
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
	}

	// The frame of the release, then the next one.
	static void release(float x, float y)
	{
		// GetMouseButtonUp reads true for exactly this frame, and the following frame clears it so
		// the next command sees no second release.
		input(false, false, true, x, y);
		Engine.frame_once();
		input(false, false, false, x, y);
		Engine.frame_once();
	}

	static void run(string[] w)
	{
		// A missing or malformed word throws, and Main reports the command as failed.
		Func<int, float> f = i => float.Parse(w[i], CultureInfo.InvariantCulture);
		switch (w[0])
		{
			case "click":
				// The press frame stores the point in GUI.press. Releasing at the same point lets
				// GUI.Button fire, since it needs both points inside its rect.
				input(true, true, false, f(1), f(2));
				Engine.frame_once();
				release(f(1), f(2));
				break;
			case "swipe":
				input(true, true, false, f(1), f(2));
				Engine.frame_once();
				// Held at the end point for f(5) seconds of game time, then released there.
				input(false, true, false, f(3), f(4));
				Engine.wait(f(5));
				release(f(3), f(4));
				break;
			case "type":
				// The text waits in GUI.typed until the next TextField call returns it.
				GUI.typed = string.Join(" ", w.Skip(1));
				Engine.frame_once();
				break;
			case "key":
				Input.key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1]);
				Engine.frame_once();
				Input.key = KeyCode.None;
				Engine.frame_once();
				break;
			case "wait":
				Engine.wait(f(1));
				break;
			case "fps":
				// The test is written as not-above-zero so that NaN is refused along with 0 and
				// negatives. From an empty backlog, N = 25 gives 0.04 s frames with two physics
				// steps each, and N = 100 gives one step every other frame.
				if (!(f(1) > 0)) throw new ArgumentException("N must be above 0");
				Engine.step = 1 / f(1);
				break;
			case "anim":
				Engine.live<Animator>().First().SetFloat(w[1], f(2));
				break;
			case "ball":
				var moved = ball().transform;
				var to = new Vector3(f(1), f(2), f(3));
				// Queued so the move happens inside the next physics step, after that step's
				// FixedUpdate, with every contact ended first.
				reports.Add(() =>
				{
					foreach (var c in contacts) Engine.send(moved.gameObject, "OnCollisionExit", c);
					contacts = new Collision[0];
					moved.position = to;
				});
				break;
			case "spin":
				ball().rigidbody.angularVelocity = new Vector3(f(1), 0, 0);
				break;
			case "hit":
				// An unknown name, or no ball yet, throws here. A solid collider joins contacts at
				// the next physics step, which then sends OnCollisionStay for it in that same step
				// and in every step after.
				var col = Engine.find(w[1]).GetComponent<Collider>();
				var hit = ball().transform.gameObject;
				reports.Add(() =>
				{
					if (col.isTrigger) Engine.send(hit, "OnTriggerEnter", col);
					else
					{
						var touch = new Collision { collider = col };
						contacts = contacts.Append(touch).ToArray();
						Engine.send(hit, "OnCollisionEnter", touch);
					}
				});
				break;
			case "show":
				show();
				break;
			case "prefs":
				foreach (var p in PlayerPrefs.values) Console.WriteLine(p.Key + " = " + p.Value);
				break;
			default:
				Console.WriteLine("unknown command: " + w[0]);
				break;
		}
	}

	public static void Main()
	{
		// Number output, as in Vector3 and drag, then uses a dot whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.scenes["menu"] = build_menu;
		// The three course scenes share one builder. It tells par4 apart by
		// Application.loadedLevelName, which load sets before calling it.
		Engine.scenes["par3"] = Engine.scenes["par4"] = Engine.scenes["par5"] = build_course;
		// While the ball rests on a collider, the physics reports the contact each step.
		Engine.physics = () =>
		{
			// Queued reports run in command order. Once the ball is gone its contacts are dropped,
			// so none are sent to null.
			foreach (var r in reports) r();
			reports.Clear();
			var b = ball();
			if (b == null) contacts = new Collision[0];
			foreach (var c in contacts) Engine.send(b, "OnCollisionStay", c);
		};
		Engine.load("menu");
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			// Exceptions inside the scripts' own methods are logged by Engine. This catch covers
			// the host's own faults, such as a bad number or an unknown key name.
			try { run(words); }
			catch (Exception e)
			{
				Console.WriteLine("cannot do \"" + line + "\": " + e.Message);
			}
		}
	}
}
