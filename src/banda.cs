/*
 * Runs one hole of a golf round for the player character as a state machine over game_state.
 * call_state_function sends each state to a routine that sets AutoAim camera fields, animator
 * flags and club visibility, and the timed coroutines chain tee_put to prepare to input_state.
 * Update moves the fade plane and camera zoom, spawns the ball when an animator curve says so,
 * reacts to static flags it consumes and clears, and turns a press-hold-release gesture into a
 * shot that hit_power applies as rigidbody forces. Static score arrays persist across the scene
 * reload done for each hole. next scores the hole and enters victory, and the scorecard button
 * there loads the next hole. OnGUI draws the HUD on a 1280x800 grid scaled to the screen.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The static fields (hole, the score arrays, the ball flags) outlive Application.LoadLevel, unlike
/// the instance fields, which start fresh with each reloaded hole.
/// </summary>
[System.Serializable]
public class banda : MonoBehaviour {
		//Variables to in Unity
		public GameObject idle_transform_banda;
		/// <summary>
		/// Shown while teeing up and hidden once the real ball is spawned in Update or prepare_cam
		/// runs.
		/// </summary>
		public GameObject gaind;
		/// <summary>
		/// Its first three children are alternative club sets, and Awake picks one by danda_set.
		/// </summary>
		public GameObject club_bag;
		/// <summary>
		/// Set only in Awake. Its children 0, 1 and 2 are toggled so that exactly one club shows.
		/// </summary>
		private GameObject clubs;
		/// <summary>
		/// Instantiated once at the tee and again for each penalty respawn at ball_pos.
		/// </summary>
		public GameObject ball_pre;
		/// <summary>
		/// game_helper picks either flag1/point1 or flag2/point2 for the current hole, and distance
		/// is measured to the chosen flag.
		/// </summary>
		public GameObject flag1;
		public GameObject flag2;
		public GameObject point1;
		public GameObject point2;
		/// <summary>
		/// Indexed by the static hole (0..8). The object's name carries the par, and the tee ball
		/// spawns 1.317 units above its position.
		/// </summary>
		public GameObject[] hole_trans = new GameObject[9];
		public Transform[] banda_tee_pos = new Transform[9];

		//objects in the level
		private GameObject ball;
		private GameObject point;
		private GameObject flag;
		/// <summary>
		/// Shown only on the par3 scene while the "fplay" pref is still 0, which ball_stop_func
		/// sets to 1 after the first stop.
		/// </summary>
		public GameObject help_item;
		public GameObject help_item1;
		/// <summary>
		/// Full-screen fade plane whose material alpha Update raises and lowers whenever fin_fout
		/// is set.
		/// </summary>
		public GameObject kaala_plane;
		
		//camera parameters
		private Transform vic_cam_trans;
		
		//based on trigonometry hit power calculations
		private Vector2 startPos, endPos, force;
		/// <summary>
		/// Camera forward and right, captured at the moment of the hit. swing keeps using turn_dir
		/// for the delayed wind pushes.
		/// </summary>
		private Vector3 dir, turn_dir;
		
		//ball position at the last shot
		private Vector3 ball_pos;
		
		//banda variables
		private Animator anim;
		
		//width and height for different screens
		private float native_width = 1280;
		/// <summary>
		/// Reference GUI resolution. OnGUI scales everything by Screen size divided by these
		/// values.
		/// </summary>
		private float native_height = 800;

		//Distance of Ball from the hole
		private float distance;
		
		//wind power factor assigned every shot
		private float wind;
		
		//Variables for Power and Kaala parameters
		private float p_height, p_width, shashka_timer, shashka_width, shashka_height, power_timer, power_factor = 0, uni_power_factor;
		/// <summary>
		/// Local y of the power bar, moved from -3 to 0 together with its scale so the bar grows
		/// from its base.
		/// </summary>
		private float power_bar_y;
		/// <summary>
		/// kaala_time_temp is set by a caller before it raises fin, and telterel copies it into
		/// kaala_time as the hold time at full opacity.
		/// </summary>
		private float kaala_time, kaala_time_temp;
		
		//bool variables
		private bool pre_put_state;
		/// <summary>
		/// shot_hit waits for the swing animation's contact point. ball_ins latches the one ball
		/// spawn per scene. complete marks the ball as holed.
		/// </summary>
		private bool wind_dir, shot_hit, ball_ins, can_flick, complete = false;
		static public bool is_putter = false;
		/// <summary>
		/// Once set for a hole it stays set until the scene reloads, so every later long shot uses
		/// the chip animation and sound.
		/// </summary>
		private bool ischip = false;
		/// <summary>
		/// Update reads each of these once per frame and clears it at once, so one raise triggers
		/// one reaction.
		/// </summary>
		static public bool ball_stop, ball_hole, water_hazard, out_bounds;
		/// <summary>
		/// isgo means the round is over and isgp means paused; either one blocks shot input. panga
		/// marks a pending penalty respawn, and inc_dec freezes the power bar at its maximum.
		/// </summary>
		private bool isgo, isgp, panga, show_score, show_shashka, show_panga = false, inc_dec = false;
		/// <summary>
		/// Each lerp flag moves auto_aim.distance by 0.3 per frame until it reaches its bound.
		/// </summary>
		private bool isgo_display, lerp_tee, lerp_prepare, lerp_input;

		//kaala parameters		
		private bool lerp_going, fin_fout, fin = false;
		
		//Integer variables for progress
		static public int hole;
		private int shots, wind_dir_var, par_num;
		/// <summary>
		/// A hole ends once shots goes past this value, that is after the 10th stroke.
		/// </summary>
		private int max_shots_limit = 9;
		
		//score parameters
		static int[] score = new int[9];
		/// <summary>
		/// Tee-to-flag distance per hole in world units, truncated to int when the ball spawns.
		/// </summary>
		static int[] dis_array = new int[9];
		static int[] wh_array = new int[9];
		static int[] ob_array = new int[9];
		static int[] par_array = new int[9];
		static int tscore;
		/// <summary>
		/// Penalty counts for the current hole only, because the component is recreated on each
		/// reload. They are copied into wh_array and ob_array.
		/// </summary>
		private int wh_count, ob_count;
		/// <summary>
		/// Totals summed over all nine holes each time next runs.
		/// </summary>
		private int twh_count, tob_count;
		
		//weather for the game
		static public int weather_num;
		
		//random audio variable for victory screen
		private int vic_audio_rand;

		//styles in unity
		public GUIStyle ls, name_style, wg_style, parhole_style, wind_style, distance_style, scorecard_yellow, scorecard_white, pause, resume_gp, menu_gp, menu_go, restart_gp, restart_go;

		//textures in unity
		public Texture pic_bg, weather_bg, ground_icon1_small, ground_icon2_small, ground_icon3_small, ground_icon1, ground_icon2, ground_icon3, weather1, weather2, weather3, par_hole, wind_left, wind_rite, distance_bg, score_card, gameover, gamepause, wait_text;
		//cubes
		public GameObject pb_pb_bg, pb_pb;
		//string to send over in panga displaying lquid
		private string panga_str;
		//panga displaying prefab
		public GameObject panga_display;
		//private instantiation of panga display
		private GameObject panga_display_private;
		
		//congrats prefab
		public GameObject con_display;
		
		//Victory score textures
		public Texture eagle, birdie, par_text, bogey, d_bogey, t_bogey, nice;
		
		//text to display based on the score
		private Texture text_to_display;
		
		//texture for displaying the banda on score card
		public Texture banda_tasveer;
		
		//autoaim script which changes camera according to game state
		public AutoAim auto_aim;
		/// <summary>
		/// Current phase. It is changed only just before a call to call_state_function.
		/// </summary>
		private game_state state = game_state.tee_put;

		/*----------------*/
		//CODE STARTS HERE//
		/*----------------*/
		
		//This variable decides which danda set should be present.
		static public int danda_set;

		//audio clips
		public AudioClip[] hole_announce = new AudioClip[9];
		/// <summary>
		/// Each clip is played only when the "sound" pref is 0, which is also its default.
		/// </summary>
		public AudioClip water_sound, ob_sound, clap_lo, clap_go, cloudy_audio, sunny_audio, rainy_audio, little_unlucky, thats_beauty, well_played, soti_swing, wooden_shot_audio, iron_shot_audio, putter_shot_audio;
		
		/// <summary>
		/// Time.timeScale is global and survives scene loads, and ball_going_cam sets it to 1.5, so
		/// each new hole resets it.
		/// </summary>
		public virtual void Awake() {
				Time.timeScale = 1;
				//animator object attached to banda
				anim = gameObject.GetComponent<Animator>();
				
				// Exactly one of the three club sets is enabled. A danda_set outside 0..2 leaves
				// clubs unassigned.
				if(danda_set == 0){
						club_bag.transform.GetChild(0).gameObject.SetActive (true);
						club_bag.transform.GetChild(1).gameObject.SetActive (false);
						club_bag.transform.GetChild(2).gameObject.SetActive (false);
						clubs = club_bag.transform.GetChild(0).gameObject;
				} else if(danda_set == 1){
						club_bag.transform.GetChild(0).gameObject.SetActive (false);
						club_bag.transform.GetChild(1).gameObject.SetActive (true);
						club_bag.transform.GetChild(2).gameObject.SetActive (false);
						clubs = club_bag.transform.GetChild(1).gameObject;
				} else if(danda_set == 2){
						club_bag.transform.GetChild(0).gameObject.SetActive (false);
						club_bag.transform.GetChild(1).gameObject.SetActive (false);
						club_bag.transform.GetChild(2).gameObject.SetActive (true);
						clubs = club_bag.transform.GetChild(2).gameObject;
				}

				// Inside a club set the middle child is the default club; the order of children 0
				// and 2 is relied on by ball_stop_func.
				clubs.transform.GetChild(0).gameObject.SetActive (false);
				clubs.transform.GetChild(1).gameObject.SetActive (true);
				clubs.transform.GetChild(2).gameObject.SetActive (false);
		}

		//camera follow with various damping at different game states
		public virtual void call_state_function() {
				// The coroutine states run timed sequences that end by setting the next state and
				// calling back here. Calling twice while one is still running would start a
				// second, overlapping sequence.
				switch(state) {
					case game_state.tee_put	: StartCoroutine(tee_put_cam());break;
					case game_state.prepare	: StartCoroutine(prepare_cam());break;
					case game_state.input_state	: input_state_cam();break;
					case game_state.shot_anim	: shot_anim_cam();break;
					case game_state.ball_going	: ball_going_cam();break;
					case game_state.pre_put	: pre_put_cam();break;
					case game_state.victory	: StartCoroutine(victory_cam());break;
					case game_state.bad_shot	: bad_shot_cam();break;
				}
		}

		/// <summary>
		/// Timeline: wait 2 s, zoom in for 5.7 s, start a 1.5 s fade hold, then after 0.5 s (with
		/// the plane near opaque) switch to prepare.
		/// </summary>
		public virtual IEnumerator tee_put_cam() {
				Time.timeScale = 1;
				auto_aim.rotationDamping = 0;
				auto_aim.gaindi_going = false;
				clubs.SetActive(false);
				gaind.SetActive(true);
				can_flick = false;
				auto_aim.one_item = false;
				// Aims at the hole's own object while the tee animation plays.
				auto_aim.target = hole_trans[hole].transform;
				transform.position = banda_tee_pos[hole].position;
				transform.eulerAngles = banda_tee_pos[hole].eulerAngles;
				// lerp_tee later reduces this by 0.3 per frame down to 30, which takes 234 frames
				// from 100.
				auto_aim.distance = 100;
				auto_aim.height = 12;			
				
				yield return new WaitForSeconds(2);
				lerp_tee = true;
				yield return new WaitForSeconds(5.7f);
				kaala_time_temp = 1.5f;
				fin = true;
				fin_fout = true;
				yield return new WaitForSeconds (0.5f);
				state = game_state.prepare;
				call_state_function();
		}

		/// <summary>
		/// Zooms out to 80 (lerp_prepare), after 8 s zooms in toward 50 (lerp_input), then fades
		/// and enters input_state about 11.2 s after it starts.
		/// </summary>
		public virtual IEnumerator prepare_cam() {
				Time.timeScale = 1;
				auto_aim.rotationDamping = 0;
				auto_aim.gaindi_going = false;
				lerp_tee = false;
				lerp_prepare = true;
				club_orignal_set ();
				anim.SetBool("prepare", true);
				anim.SetBool("tee_up", false);
				
				clubs.SetActive(true);
				gaind.SetActive(false);
				can_flick = false;
				
				auto_aim.one_item = false;
				// Relies on ball having been spawned during tee_put, which happens when the
				// "ball_ins" animator curve reaches 1.
				auto_aim.target = ball.transform;

				yield return new WaitForSeconds(8);
				lerp_input = true;
				yield return new WaitForSeconds(2.7f);
				kaala_time_temp = 0.5f;
				fin = true;
				fin_fout = true;
				yield return new WaitForSeconds (0.5f);
				// Stops the zoom wherever it is, so input starts at a fixed camera distance
				// whether or not 50 was reached.
				lerp_input = false;
				state = game_state.input_state;
				call_state_function();
		}

		/// <summary>
		/// Runs before every shot, so wind strength and direction are re-rolled for each stroke.
		/// </summary>
		public virtual void input_state_cam() {
				Time.timeScale = 1;
				auto_aim.rotationDamping = 0;
				auto_aim.gaindi_going = false;
				if (Application.loadedLevelName.Equals ("par3")) {
						if (PlayerPrefs.GetInt ("fplay", 0) == 0) {
								help_item.SetActive (true);
						} else {
								help_item.SetActive (false);
								help_item1.SetActive (false);
						}
				}
				anim.SetBool("idle", true);
				anim.SetBool ("prepare", false);
				
				// The float overload of Random.Range includes both ends, so wind lies in 0..6.1
				// and the HUD shows it with one decimal.
				wind = Random.Range(0f,6.1f);
				// The int overload excludes the upper bound, so this yields 0 or 1, and 1 sends
				// the wind push along the camera's right.
				wind_dir_var = Random.Range(0,2);
				wind_dir = wind_dir_var == 1;
				auto_aim.one_item = false;
				auto_aim.target = ball.transform;
				auto_aim.distance = 50;
				auto_aim.height = 12;
				// The only place can_flick becomes true, and action rejects every gesture without
				// it.
				can_flick = true;
		}

		public virtual void shot_anim_cam() {
				Time.timeScale = 1;
                pb_pb.SetActive(false);
                pb_pb_bg.SetActive(false);
				auto_aim.rotationDamping = 0;
				auto_aim.gaindi_going = false;

				// The same 180-unit threshold selects the club sound and force model in hit_power
				// and the yard scale in the HUD.
				if(distance > 180) {
						if(ischip) {
								anim.SetBool("chip_shot", true);
								anim.SetBool("idle", false);
								club_shot_set();
						} else {
								anim.SetBool("shot", true);
								anim.SetBool("idle", false);
								club_shot_set();
						}
				} else {
						anim.SetBool("p_shot", true);
						anim.SetBool("idle", false);
						club_shot_set();
				}
		}

		/// <summary>
		/// Only this state sets one_item and gaindi_going to true and rotationDamping to 1. Every
		/// other state routine sets timeScale back to 1, so flight plays 1.5 times faster.
		/// </summary>
		public virtual void ball_going_cam() {
                Time.timeScale = 1.5f;

                pb_pb.SetActive(false);
                pb_pb_bg.SetActive(false);
				can_flick = false;
				anim.SetBool("shot", false);
				anim.SetBool("chip_shot", false);
				
				auto_aim.one_item = true;
				auto_aim.gaindi_going = true;

				auto_aim.rotationDamping = 1;
				auto_aim.distance = 90;
				auto_aim.height = 12;
				can_flick = false;
		}

		/// <summary>
		/// Frames the player from 70 units back and 25 up and raises the "pre_put" animator flag,
		/// which ball_stop_func clears later.
		/// </summary>
		public virtual void pre_put_cam() {
				Time.timeScale = 1;
				auto_aim.rotationDamping = 0;
				auto_aim.gaindi_going = false;
				
				can_flick = false;
				
				auto_aim.one_item = false;
				auto_aim.target = transform;
				auto_aim.distance = 70;
				auto_aim.height = 25;
				anim.SetBool("pre_put", true);
		}

		/// <summary>
		/// Plays one of two cheers, picks the result banner from score[hole] (already set by next),
		/// shows the growing banner after 3.1 s, and replaces it with the scorecard 1.5 s later.
		/// </summary>
		public virtual IEnumerator victory_cam() {
				Time.timeScale = 1;
				auto_aim.rotationDamping = 0;
				auto_aim.gaindi_going = false;
				if(PlayerPrefs.GetInt("sound") == 0){
						// Yields 0 or 1, an even pick between the two clips.
						vic_audio_rand = Random.Range(0, 2);
						if(vic_audio_rand == 0) {
								audio.PlayOneShot(well_played);
						} else {
								audio.PlayOneShot(thats_beauty);							
						}
				}
				can_flick = false;
				auto_aim.one_item = false;
				auto_aim.target = transform;
				auto_aim.distance = 60;
				auto_aim.height = 30;
				anim.SetBool("victory", true);
				anim.SetBool("shot", false);
				anim.SetBool ("p_shot", false);
				anim.SetBool ("chip_shot", false);
				// Maps strokes relative to par to a banner. For example 3 strokes on par 4 gives
				// -1 and birdie, while -3 or below, or 4 or above, falls to nice.
				if(score[hole] == -2) {
						text_to_display = eagle;				
				} else if(score[hole] == -1) {
						text_to_display = birdie;				
				} else if(score[hole] == 0) {
						text_to_display = par_text;				
				} else if(score[hole] == 1) {
						text_to_display = bogey;				
				} else if(score[hole] == 2) {
						text_to_display = d_bogey;				
				} else if(score[hole] == 3) {
						text_to_display = t_bogey;				
				} else {
						text_to_display = nice;				
				}

				yield return new WaitForSeconds(3.1f);
				show_shashka = true;
				yield return new WaitForSeconds(1.5f);
				show_shashka = false;
				show_score = true;
		}

		/// <summary>
		/// Reaction after a penalty. The water and out-of-bounds coroutines call it 3 s into their
		/// sequence.
		/// </summary>
		public virtual void bad_shot_cam() {
				Time.timeScale = 1;
				auto_aim.rotationDamping = 0;
				auto_aim.gaindi_going = false;
				if(PlayerPrefs.GetInt("sound") == 0) {
						audio.PlayOneShot(little_unlucky);
				}
				can_flick = false;
				auto_aim.one_item = false;
				auto_aim.target = transform;
				auto_aim.distance = 20;
				auto_aim.height = 30;
				anim.SetBool("my_bad", true);
				anim.SetBool("shot", false);
				anim.SetBool ("p_shot", false);
				anim.SetBool ("chip_shot", false);
		}

		/// <summary>
		/// Picks the active flag and point for the hole and aims the camera look at the flag. Other
		/// scene names leave flag unassigned, and calc_distance needs it.
		/// </summary>
		public virtual void game_helper() {
				auto_aim.one_item = false;
				if(Application.loadedLevelName.Equals("par4")) {
						flag1.transform.parent.gameObject.SetActive(true);
						flag = flag1;
						point = point1;
						auto_aim.target_look = flag.transform;
				} else if(Application.loadedLevelName.Equals("par3")) {
						// In the par3 scene, holes named in this list use flag1 and all others use
						// flag2. The par5 list below differs.
						if(hole_trans[hole].name.Equals("par3_1") || hole_trans[hole].name.Equals("par3_3") || hole_trans[hole].name.Equals("par4_2") || hole_trans[hole].name.Equals("par4_3") || hole_trans[hole].name.Equals("par5_1") || hole_trans[hole].name.Equals("par5_2")) {
								flag1.transform.parent.gameObject.SetActive(true);
								flag2.transform.parent.gameObject.SetActive(false);
								flag = flag1;
								point = point1;
								auto_aim.target_look = flag1.transform;
						} else {
								flag1.transform.parent.gameObject.SetActive(false);
								flag2.transform.parent.gameObject.SetActive(true);
								flag = flag2;
								point = point2;
								auto_aim.target_look = flag2.transform;
						}
				} else if(Application.loadedLevelName.Equals ("par5")) {
						if(hole_trans[hole].name.Equals("par3_1") || hole_trans[hole].name.Equals("par3_2") || hole_trans[hole].name.Equals("par3_3") || hole_trans[hole].name.Equals("par4_2") || hole_trans[hole].name.Equals("par5_1") || hole_trans[hole].name.Equals("par5_3")) {
								flag1.transform.parent.gameObject.SetActive(true);
								flag2.transform.parent.gameObject.SetActive(false);
								flag = flag1;
								point = point1;
								auto_aim.target_look = flag1.transform;
						} else {
								flag1.transform.parent.gameObject.SetActive(false);
								flag2.transform.parent.gameObject.SetActive(true);
								flag = flag2;
								point = point2;
								auto_aim.target_look = flag2.transform;
						}
				}

				// Frames the hole object at the standard input distance before tee_put overrides
				// it to 100.
				auto_aim.target = hole_trans[hole].transform;
				auto_aim.distance = 50;
				auto_aim.height = 12;
		}

		//Initialization
		public virtual void Start() {
				// The scorecard outlives each hole's reload; a new round starts it clean.
				if(hole == 0) {
						score = new int[9];
						dis_array = new int[9];
						wh_array = new int[9];
						ob_array = new int[9];
						par_array = new int[9];
						tscore = 0;
				}
				// Runs before the first Update, so calc_distance already has a flag to measure to.
				game_helper();
				// Each hole object is named parP_N, P being its par.
				par_num = int.Parse(hole_trans[hole].name.Substring(3, 1));
				state = game_state.tee_put;
				// Starts the timed tee_put → prepare → input_state chain.
				call_state_function();
		}

		/// <summary>
		/// Runs after each stop that does not end the hole, and after each penalty respawn. It
		/// chooses the club, covers the change with a fade, resets the animator and goes back to
		/// input_state.
		/// </summary>
		public virtual IEnumerator ball_stop_func() {
				PlayerPrefs.SetInt ("fplay", 1);
				
				// Child 2 is chosen for long shots after the first. Penalty respawns (panga) skip
				// the club change.
				if(distance > 180 && !panga && shots > 0) {
						// Also makes shot_anim_cam and hit_power use the chip animation and iron
						// sound.
						ischip = true;
						clubs.transform.GetChild(0).gameObject.SetActive (false);
						clubs.transform.GetChild(1).gameObject.SetActive (false);
						clubs.transform.GetChild(2).gameObject.SetActive (true);
				}

				// pre_put_state latches, so the switch to child 0 happens only the first time the
				// ball stops within 180 units. A distance of exactly 180 takes the other branch.
				if(distance < 180 && !pre_put_state && !panga) {
						pre_put_state = true;
						clubs.transform.GetChild(0).gameObject.SetActive (true);
						clubs.transform.GetChild(1).gameObject.SetActive (false);
						clubs.transform.GetChild(2).gameObject.SetActive (false);

						kaala_time_temp = 1;
						fin = true;
            fin_fout = true;
						// The fade-in adds 0.1 alpha per frame, so it is opaque after 10 frames
						// and then holds 1 s. The 0.8 s wait lands inside that hold whenever
						// frames are shorter than 0.08 s.
						yield return new WaitForSeconds (0.8f);
						anim.SetBool("pre_put", false);
						anim.SetBool ("shot", false);
						anim.SetBool ("chip_shot", false);
						anim.SetBool ("p_shot", false);
						anim.SetBool ("my_bad", false);

						anim.SetBool("idle", true);
						state = game_state.input_state;
						call_state_function();
				} else {
						kaala_time_temp = 1.5f;

						fin = true;
            fin_fout = true;
						yield return new WaitForSeconds (0.8f);
						anim.SetBool("my_bad", false);
						anim.SetBool("idle", true);	
						anim.SetBool ("shot", false);
						anim.SetBool ("chip_shot", false);
						anim.SetBool ("p_shot", false);
						state = game_state.input_state;
						call_state_function();
				}

				// Cleared only after the respawned ball's handling, so the skip of the club change
				// applies to that one call.
				panga = false;
		}

		/// <summary>
		/// Runs every frame. Before the tee ball exists, ball is null and distance keeps its last
		/// value, 0 at scene start.
		/// </summary>
		public virtual void calc_distance() {
				if(ball != null) {
						distance = Vector3.Distance(flag.transform.position, ball.transform.position);
				}
		}

		/// <summary>
		/// Started once the fade-in reaches full alpha. It holds for kaala_time, then flips fin so
		/// Update fades out.
		/// </summary>
		public virtual IEnumerator telterel() {
				kaala_time = kaala_time_temp;
				
				yield return new WaitForSeconds(kaala_time);
				fin = false;
				fin_fout = true;
		}
		
		//update for the ball position and hit power
		public virtual void Update () {
				calc_distance();
				// Fade plane: fin raises alpha by 0.1 per frame up to 1. telterel then holds for
				// kaala_time seconds and fades back down by 0.05 per frame.
				if(fin_fout) {
						if(fin) {
								// Starting from 0, alpha reaches 1 in about 10 frames, and the
								// fade-out at 0.05 per frame takes about 20.
								if(kaala_plane.renderer.material.color.a < 1) {
										Color temp_col = kaala_plane.renderer.material.color; 
										temp_col.a = kaala_plane.renderer.material.color.a + 0.1f;							
										kaala_plane.renderer.material.color = temp_col;
								} else {
										fin_fout = false;
										// Clearing fin_fout first stops the fade branch, so
										// telterel is started once per fade.
										StartCoroutine(telterel());
								}
						} else {
								if(kaala_plane.renderer.material.color.a > 0) {
										Color temp_col = kaala_plane.renderer.material.color; 
										temp_col.a = kaala_plane.renderer.material.color.a - 0.05f;							
										kaala_plane.renderer.material.color = temp_col;
								} else {
										fin = false;
										fin_fout = false;
								}
						}
				}
				
				// All three zooms step per frame, not per second, so their duration depends on
				// frame rate.
				if(lerp_tee) {
						auto_aim.distance = auto_aim.distance - 0.3f;
						if(auto_aim.distance <= 30) {
								lerp_tee = false;
						}
				}
				
				// From 30 up to 80 at 0.3 per frame takes about 167 frames.
				if(lerp_prepare) {
						auto_aim.distance = auto_aim.distance + 0.3f;
						if(auto_aim.distance >= 80) {
								lerp_prepare = false;
						}
				}
				
				if(lerp_input) {
						auto_aim.distance = auto_aim.distance - 0.3f;
						if(auto_aim.distance <= 50) {
								lerp_input = false;
						}
				}

				// An animator float curve marks the moment the ball appears in the tee animation,
				// and ball_ins keeps it to a single spawn.
				if(state == game_state.tee_put && anim.GetFloat("ball_ins") >= 1.0f && !ball_ins) {
						ball_ins = true;
						gaind.SetActive(false);
						ball = Instantiate(ball_pre, new Vector3(hole_trans[hole].transform.position.x, hole_trans[hole].transform.position.y+1.317f, hole_trans[hole].transform.position.z), Quaternion.identity) as GameObject;
						// Recorded at spawn, for example a flag 412.7 units away stores 412, shown
						// on the scorecard's distance row.
						dis_array[hole] = (int)Vector3.Distance(flag.transform.position, ball.transform.position);
						par_array[hole] = par_num;
				}

				// A stop ends the hole when the ball is holed or after the 10th stroke; otherwise
				// play resumes through ball_stop_func.
				if(ball_stop) {
						ball_stop = false;
						ball_script.thapa = false;
						// ball_hole is handled below this block, so complete only counts for
						// ball_stop flags raised in later frames.
						if(complete || shots > max_shots_limit) {
							// The applause plays only for a holed ball, not when the stroke limit
							// ends the hole.
							if (complete && PlayerPrefs.GetInt ("sound") == 0) {
								  audio.PlayOneShot (clap_lo);
							}
			                next ();
						} else {
								StartCoroutine(ball_stop_func ());
						}
				}

				if(ball_hole) {
						ball_hole = false;
						complete = true;
				}

				// Each penalty runs its own 16 s coroutine of message, reaction and respawn.
				if(water_hazard) {
						water_hazard = false;
						StartCoroutine(water_hazard_func());
				}

				if(out_bounds) {
						out_bounds = false;
						StartCoroutine(out_bounds_func());
				}

				// While the idle animation plays, the player is kept at idle_transform_banda's x/z
				// and the ball's height. After the first shot it also faces the ball, turned 31
				// degrees to the side.
				if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.idle")) {
						if(shots == 0) {
								transform.position = new Vector3(idle_transform_banda.transform.position.x, ball.transform.position.y - 2, idle_transform_banda.transform.position.z);
						} else {
								transform.position = new Vector3(idle_transform_banda.transform.position.x, ball.transform.position.y - 1.5f, idle_transform_banda.transform.position.z);
								transform.LookAt(ball.transform);
								transform.eulerAngles = new Vector3(0, transform.eulerAngles.y+31, 0);
						}
				}

				// The power bar stays hidden while paused or after game over.
				if(isgp || isgo) {
                    pb_pb.SetActive(false);
                    pb_pb_bg.SetActive(false);
				}
				
				//input taking for the game
				if(!isgp && !isgo && state == game_state.input_state) {
						//This if block takes the touch entry started by the player
						if(Input.GetMouseButtonDown(0)) {
								startPos = Input.mousePosition;
						}

						//This if block gets triggered on the elapsing time and make the power meter to grow
						if(Input.GetMouseButton(0)) {
                            pb_pb.SetActive(true);
                            pb_pb_bg.SetActive(true);

								if(!inc_dec) {
										power_timer += Time.deltaTime/4;
										power_factor = Mathf.Lerp(0, 1.36f, power_timer);
										power_bar_y = Mathf.Lerp(-3, 0, power_timer);
										Vector3 temp_scale = pb_pb.transform.localScale;
										temp_scale.y = power_factor;
										pb_pb.transform.localScale = temp_scale;
										Vector3 temp_pos = pb_pb.transform.localPosition;
										temp_pos.y = power_bar_y;
										pb_pb.transform.localPosition = temp_pos;
		
										// Mathf.Lerp clamps its t, so at full hold it returns
										// exactly 1.36 and this equality holds. inc_dec then
										// freezes the bar until release.
										if(power_factor == 1.36f) {
												power_timer = 0;
												inc_dec = true;
										}
								}
						}

						//This code runs on releasing the screen, puts the force and direction to banda
						if(Input.GetMouseButtonUp(0)) {
								// Maximum power becomes 1.36 × 3.7 = 5.032. The bar state resets
								// even when action rejects the gesture.
								endPos = Input.mousePosition;
								uni_power_factor = power_factor*3.7f;
								power_timer = 0;
								power_factor = 0;
								power_bar_y = -3;
								inc_dec = false;
								action();
						}
				} 

				// The animator float "value" reaches 1 at the club's contact frame, so the force
				// lands in step with the swing.
				if(shot_hit) {
						if(anim.GetFloat("value") >= 1.0f) {
								shot_hit = false;
								StartCoroutine(hit_power());
						}
				}
		}

		/// <summary>
		/// Shows the message for 3 s, plays the reaction, and after 13 more seconds either ends the
		/// hole or respawns at ball_pos. The stroke that went out has already been counted in
		/// shots.
		/// </summary>
		public virtual IEnumerator out_bounds_func() {
				panga_str = "OUT OF BOUNDRY";
				show_panga = true;
				panga = true;
			    // ob_array keeps the hole's running count rather than adding to it, so repeats on
			    // one hole are not double-counted.
			    ob_count++;
			    ob_array[hole] = ob_count;
				if(PlayerPrefs.GetInt("sound") == 0)
						audio.PlayOneShot(ob_sound);
				yield return new WaitForSeconds (3f);
				show_panga = false;
				state = game_state.bad_shot;
				call_state_function();
				yield return new WaitForSeconds(13f);
				if(shots > max_shots_limit) {
						next();
				} else {
						// ball_pos is where the ball sat before the last hit, captured in
						// hit_power.
						ball = Instantiate(ball_pre, ball_pos, Quaternion.identity) as GameObject;
						StartCoroutine(ball_stop_func());
				}
		}

		/// <summary>
		/// Same sequence as out_bounds_func, with the water message, counter and sound.
		/// </summary>
		public virtual IEnumerator water_hazard_func() {
				panga_str = "DROWN IN WATER";
				show_panga = true;
				panga = true;
			    wh_count++;
			    wh_array[hole] = wh_count;
				if(PlayerPrefs.GetInt("sound") == 0)
						audio.PlayOneShot(water_sound);
				yield return new WaitForSeconds(3f);
				show_panga = false;
				state = game_state.bad_shot;
				call_state_function();
				yield return new WaitForSeconds(13f);
				if(shots > max_shots_limit) {
						next();
				} else {
						ball = Instantiate(ball_pre, ball_pos, Quaternion.identity) as GameObject;
						StartCoroutine(ball_stop_func());
				}
		}

		/// <summary>
		/// Shows an interstitial after holes with index 2, 5 and 8, that is after every third hole.
		/// </summary>
		public virtual void next() {
				if(hole > 1 && (hole + 1) % 3 == 0)
				AdsManager.SharedObject ().ShowInterstitialAd ();
			    // For example, 5 strokes on a par 4 stores +1, which victory_cam shows as bogey.
			    score[hole] = shots - par_num;
			    tscore = 0;
			    tob_count = 0;
			    twh_count = 0;
			    // The totals include all nine slots, and unplayed holes hold 0.
			    for(int i = 0; i < 9; i++) {
			        tscore += score[i];
			        tob_count += ob_array[i];
			        twh_count += wh_array[i];
			    }
			    state = game_state.victory;
			    call_state_function ();
		}

		/// <summary>
		/// Empty here. It is virtual, so a subclass can act at the moment of the shot.
		/// </summary>
		public virtual void club_shot_set() {
		}

		/// <summary>
		/// Empty here. It is virtual and called at the start of prepare_cam.
		/// </summary>
		public virtual void club_orignal_set (){
		}

		/// <summary>
		/// Applies one sideways push after the delay. For example, wind 6 gives 600 along turn_dir,
		/// or -600 when wind_dir is false.
		/// </summary>
		public virtual IEnumerator swing(float delay, float power) {
				yield return new WaitForSeconds(delay);
				if(wind_dir)
						ball.rigidbody.AddForce(turn_dir*power*100);
				else
						ball.rigidbody.AddForce(turn_dir*power*(-100));
		}

		//Input processing function
		public virtual void action() {
				// Drag vector in screen pixels from press to release.
				force = endPos - startPos;
				//Threshold for decision
				if(force.magnitude > 50 && force.y > 10 && can_flick) {
						state = game_state.shot_anim;
						call_state_function();
						
                        shot_hit = true;
						if(Application.loadedLevelName.Equals ("par3")) {
								help_item.SetActive(false);
								help_item1.SetActive (false);
						}
				} else {
                    // A rejected gesture only hides the bar, so the player stays in input_state
                    // and can try again.
                    pb_pb.SetActive(false);
                    pb_pb_bg.SetActive(false);
				}
		}


		//Ball hit speed, direction, and state calling function mapped on animation
		public virtual IEnumerator hit_power() {
				// Camera axes are read at contact, so aiming is done by camera yaw. Only the
				// forward x and z are used, so a pitched camera gives less horizontal force.
				can_flick = false;

				// Sideways force is limited to 7 × 350 = 2450 either way.
				force.x = Mathf.Clamp(force.x, -350f, 350f);
				dir = Camera.main.transform.forward;
				turn_dir = Camera.main.transform.right;
				
				ball_pos = ball.transform.position;

				// Clears all constraints so the forces below can move the ball on every axis.
				ball.rigidbody.constraints = RigidbodyConstraints.None;

				// Long shot with fixed lift. At full power, horizontal force is 2000 × 5.032 ≈
				// 10064 times the forward components, plus 5000 up.
				if(distance > 180f) {
						if(PlayerPrefs.GetInt("sound") == 0) {
								if(ischip)	audio.PlayOneShot(iron_shot_audio);
								else 	audio.PlayOneShot(wooden_shot_audio);							
						}
						is_putter = false;
						// Sets back normal gravity in case an earlier putt raised it.
						Physics.gravity = new Vector3 (0, -9.81f, 0);
						ball.rigidbody.AddForce(dir.x*2000*uni_power_factor, 5000f, dir.z*2000*uni_power_factor);
						ball.rigidbody.AddForce(turn_dir * 7 * force.x);

						// Three delayed wind pushes, at 1 s, 1.5 s and 2 s, with the middle one
						// the strongest.
						StartCoroutine(swing(1, wind/1.5f));
						StartCoroutine(swing(1.5f, wind));
						StartCoroutine(swing(2, wind/1.5f));
						kaala_time_temp = 0.5f;
                        fin = true;
                        fin_fout = true;
						yield return new WaitForSeconds(0.5f);
						state = game_state.ball_going;
						call_state_function();
				} else {
						// A putt has no lift and stronger gravity to keep the ball rolling on the
						// ground.
						is_putter = true;
						// Gravity is changed for the whole scene on a putt; a long shot sets it back.
						Physics.gravity = new Vector3 (0, -50, 0);
						if(PlayerPrefs.GetInt("sound") == 0) {
								audio.PlayOneShot(putter_shot_audio);
						}
						ball.rigidbody.AddForce(dir.x*3500*uni_power_factor, 0, dir.z*3500*uni_power_factor);
						ball.rigidbody.AddForce(turn_dir * 7 * force.x);

						state = game_state.ball_going;
						call_state_function();
				}
				// Counted after the forces are applied, so for a long shot it lands after the 0.5
				// s wait.
				shots++;
		}
		//code for score card display
		public virtual void score_show() {
				// Layout uses the 1280x800 grid. Hole columns start at x 314 and step 84 px, and
				// the total column is at 1070.
				GUI.DrawTexture(new Rect(76,66, 1128, 668), score_card);
				if(Application.loadedLevelName.Equals("par3")) {
						// Scene to icon mapping: par3 draws icon 3, par4 icon 2, par5 icon 1.
						GUI.DrawTexture(new Rect(780, 70, ground_icon1.width, ground_icon1.height), ground_icon3);
				} else if(Application.loadedLevelName.Equals("par4")) {
						GUI.DrawTexture(new Rect(780, 70, ground_icon1.width, ground_icon1.height), ground_icon2);
				} else if(Application.loadedLevelName.Equals("par5")) {
						GUI.DrawTexture(new Rect(780, 70, ground_icon1.width, ground_icon1.height), ground_icon1);
				}
		
				// weather_num 0 and 1 pick their own icons, and any other value shows weather3.
				if (weather_num == 0) {
						GUI.DrawTexture (new Rect (788, 150, weather2.width, weather2.height), weather1);
				} else if (weather_num == 1) {
						GUI.DrawTexture (new Rect (788, 150, weather2.width, weather2.height), weather2);				
				} else {
						GUI.DrawTexture (new Rect (788, 150, weather2.width, weather2.height), weather3);				
				}


				// Each pass draws one row: strokes against par, tee distance, par, out-of-bounds
				// count, then water count.
				for(int i = 0; i < 5; i++) {
						if(i == 0) {
								p_height = 252;
								GUI.Label(new Rect(314, p_height, 85, 108), score[0].ToString(), scorecard_white);
								GUI.Label(new Rect(398, p_height, 85, 108), score[1].ToString(), scorecard_white);
								GUI.Label(new Rect(482, p_height, 85, 108), score[2].ToString(), scorecard_white);
								GUI.Label(new Rect(566, p_height, 85, 108), score[3].ToString(), scorecard_white);
								GUI.Label(new Rect(650, p_height, 85, 108), score[4].ToString(), scorecard_white);
								GUI.Label(new Rect(734, p_height, 85, 108), score[5].ToString(), scorecard_white);
								GUI.Label(new Rect(818, p_height, 85, 108), score[6].ToString(), scorecard_white);
								GUI.Label(new Rect(902, p_height, 85, 108), score[7].ToString(), scorecard_white);
								GUI.Label(new Rect(986, p_height, 85, 108), score[8].ToString(), scorecard_white);
								GUI.Label(new Rect(1070,p_height, 132, 108), tscore.ToString(), scorecard_white);
						} else if(i == 1) {
								p_height = 360;
								GUI.Label(new Rect(314, p_height, 85, 55), dis_array[0].ToString(), scorecard_white);
								GUI.Label(new Rect(398, p_height, 85, 55), dis_array[1].ToString(), scorecard_white);
								GUI.Label(new Rect(482, p_height, 85, 55), dis_array[2].ToString(), scorecard_white);
								GUI.Label(new Rect(566, p_height, 85, 55), dis_array[3].ToString(), scorecard_white);
								GUI.Label(new Rect(650, p_height, 85, 55), dis_array[4].ToString(), scorecard_white);
								GUI.Label(new Rect(734, p_height, 85, 55), dis_array[5].ToString(), scorecard_white);
								GUI.Label(new Rect(818, p_height, 85, 55), dis_array[6].ToString(), scorecard_white);
								GUI.Label(new Rect(902, p_height, 85, 55), dis_array[7].ToString(), scorecard_white);
								GUI.Label(new Rect(986, p_height, 85, 55), dis_array[8].ToString(), scorecard_white);
								GUI.Label(new Rect(1070,p_height, 132, 55), "-", scorecard_white);
						} else if(i == 2) {
								p_height = 415;
								GUI.Label(new Rect(314, p_height, 85, 55), par_array[0].ToString(), scorecard_white);
								GUI.Label(new Rect(398, p_height, 85, 55), par_array[1].ToString(), scorecard_white);
								GUI.Label(new Rect(482, p_height, 85, 55), par_array[2].ToString(), scorecard_white);
								GUI.Label(new Rect(566, p_height, 85, 55), par_array[3].ToString(), scorecard_white);
								GUI.Label(new Rect(650, p_height, 85, 55), par_array[4].ToString(), scorecard_white);
								GUI.Label(new Rect(734, p_height, 85, 55), par_array[5].ToString(), scorecard_white);
								GUI.Label(new Rect(818, p_height, 85, 55), par_array[6].ToString(), scorecard_white);
								GUI.Label(new Rect(902, p_height, 85, 55), par_array[7].ToString(), scorecard_white);
								GUI.Label(new Rect(986, p_height, 85, 55), par_array[8].ToString(), scorecard_white);
								// Fixed text rather than a sum of par_array.
								GUI.Label(new Rect(1070,p_height, 132, 55), "36", scorecard_white);
						} else if(i == 3) {
								p_height = 470;
								GUI.Label(new Rect(314, p_height, 85, 55), ob_array[0].ToString(), scorecard_white);
								GUI.Label(new Rect(398, p_height, 85, 55), ob_array[1].ToString(), scorecard_white);
								GUI.Label(new Rect(482, p_height, 85, 55), ob_array[2].ToString(), scorecard_white);
								GUI.Label(new Rect(566, p_height, 85, 55), ob_array[3].ToString(), scorecard_white);
								GUI.Label(new Rect(650, p_height, 85, 55), ob_array[4].ToString(), scorecard_white);
								GUI.Label(new Rect(734, p_height, 85, 55), ob_array[5].ToString(), scorecard_white);
								GUI.Label(new Rect(818, p_height, 85, 55), ob_array[6].ToString(), scorecard_white);
								GUI.Label(new Rect(902, p_height, 85, 55), ob_array[7].ToString(), scorecard_white);
								GUI.Label(new Rect(986, p_height, 85, 55), ob_array[8].ToString(), scorecard_white);
								GUI.Label(new Rect(1070,p_height, 132, 55), tob_count.ToString(), scorecard_white);
						} else if(i == 4) {
								p_height = 525;
								GUI.Label(new Rect(314, p_height, 85, 55), wh_array[0].ToString(), scorecard_white);
								GUI.Label(new Rect(398, p_height, 85, 55), wh_array[1].ToString(), scorecard_white);
								GUI.Label(new Rect(482, p_height, 85, 55), wh_array[2].ToString(), scorecard_white);
								GUI.Label(new Rect(566, p_height, 85, 55), wh_array[3].ToString(), scorecard_white);
								GUI.Label(new Rect(650, p_height, 85, 55), wh_array[4].ToString(), scorecard_white);
								GUI.Label(new Rect(734, p_height, 85, 55), wh_array[5].ToString(), scorecard_white);
								GUI.Label(new Rect(818, p_height, 85, 55), wh_array[6].ToString(), scorecard_white);
								GUI.Label(new Rect(902, p_height, 85, 55), wh_array[7].ToString(), scorecard_white);
								GUI.Label(new Rect(986, p_height, 85, 55), wh_array[8].ToString(), scorecard_white);
								GUI.Label(new Rect(1070,p_height, 132, 55), twh_count.ToString(), scorecard_white);
						}
				}
                // A transparent full-screen button, so any click on the scorecard advances. Holes
                // 0..7 reload the same scene with the next index, and the static scores carry
                // over.
                if (GUI.Button(new Rect(0, 0, native_width, native_height), string.Empty, ls))
                {
                    if (hole < 8)     {
                        hole++;
                        Application.LoadLevel(Application.loadedLevelName);
                    }
                    else
                    {
                        // Setting isgo also stops OnGUI from drawing the scorecard, so this button
                        // cannot be pressed twice.
                        isgo = true;
                        
                        if (PlayerPrefs.GetInt ("sound") == 0) {
                          audio.PlayOneShot (clap_go);
                        }
                        
                        // Finishing the par3 or par4 scene sets a pref flag to 1. The par5 scene
                        // sets none.
                        if(Application.loadedLevelName.Equals ("par3")) PlayerPrefs.SetInt("oakmont", 1);
			            else if(Application.loadedLevelName.Equals ("par4")) PlayerPrefs.SetInt("cypress", 1);
                        
			            Instantiate(con_display);
			            StartCoroutine(dis());
			            Debug.Log ("GAME OVER");
                    }
                }
		}

		/// <summary>
		/// Delays the game-over panel by 9 s after the final scorecard click.
		/// </summary>
		public virtual IEnumerator dis() {
				yield return new WaitForSeconds(9f);
		isgo_display = true;
		}

		//This function shows up the "eagle" "bogey" etc
		public virtual void shashka_show() {
				shashka_timer += Time.deltaTime/2;
				shashka_width = Mathf.Lerp(0, text_to_display.width, shashka_timer);				
				shashka_height = Mathf.Lerp(0, text_to_display.height, shashka_timer);			
				// Kept centred: a 400-px-wide banner at full size sits at x = 640 - 200 = 440.
				GUI.DrawTexture(new Rect(native_width/2 - shashka_width/2, native_height/2 - shashka_height/2, shashka_width, shashka_height), text_to_display);
		}

		/// <summary>
		/// Each call creates a new display and passes the penalty text to its first child by
		/// SendMessage.
		/// </summary>
		public virtual void panga_show() {
				panga_display_private = Instantiate(panga_display) as GameObject;
				panga_display_private.transform.GetChild(0).SendMessage("telterel_set_text", panga_str);
		}
		
		/// <summary>
		/// For example, a 1920x1200 screen gives rx = ry = 1.5, so the 1280x800 layout fills it.
		/// </summary>
		public virtual void OnGUI() {
				//Rescale the gui element according to screen resolution
       			float rx = Screen.width / native_width; 
       			float ry = Screen.height / native_height;
       			GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(rx,ry,1)); 
				// Priority is game over, then pause, then the normal HUD.
				if(isgo) {
						if(isgo_display) {
								GUI.DrawTexture(new Rect(306, 290, gameover.width, 220), gameover);
								// Each menu button reports its name to the main camera's
								// telterel_button before loading a scene.
								if(GUI.Button(new Rect(890, 290, 92, 102), string.Empty, menu_go)) {
                                    Camera.main.gameObject.SendMessage("telterel_button", "menu_btn");
                                    Application.LoadLevel ("menu");
                                }
                                if (GUI.Button(new Rect(890, 408, 92, 102), string.Empty, restart_go))
                                {
				                                    // Resetting hole to 0 makes Start clear the static
				                                    // scorecard on the reload.
				                                    hole = 0;
				                                    Camera.main.gameObject.SendMessage("telterel_button", "restart_btn");
				                                    Application.LoadLevel(Application.loadedLevelName);
                                }
						}
				} else {
						if(isgp) {
								GUI.DrawTexture(new Rect(306, 290, gamepause.width, 220), gamepause);
								if(GUI.Button(new Rect(890, 290, 92, 68), string.Empty, menu_gp)) {
                                    Camera.main.gameObject.SendMessage("telterel_button", "menu_btn");
                                    Application.LoadLevel ("menu");
                                }
								if(GUI.Button(new Rect(890, 364, 92, 75), string.Empty, restart_gp)) {
                                    Camera.main.gameObject.SendMessage("telterel_button", "restart_btn");
										hole = 0;
                                        Application.LoadLevel (Application.loadedLevelName);
                                }
								// Resume only clears isgp, so input and the HUD come back on the
								// next frame.
								if(GUI.Button(new Rect(890, 445, 92, 64), string.Empty, resume_gp)) {
                                    Camera.main.gameObject.SendMessage("telterel_button", "resume_btn");
										isgp = false;
                                }
						} else {
									// The full HUD and the pause button appear only while a shot
									// can be taken.
									if(state == game_state.input_state) {
											if(GUI.Button(new Rect(603, 5, 74, 70), string.Empty, pause)) {
													// Pausing shows an interstitial before the pause
													// panel.
													AdsManager.SharedObject().ShowInterstitialAd();
													Camera.main.gameObject.SendMessage("telterel_button", "pause_btn");
													isgp = true;
											}

									//pic container top left
									GUI.DrawTexture(new Rect(0, 0, pic_bg.width, pic_bg.height), pic_bg);

									GUI.DrawTexture(new Rect(39, 10, 114, 102), banda_tasveer);

									GUI.Label(new Rect(100, pic_bg.height-80, 300, 100), "Score : " + tscore, wg_style);
									GUI.Label(new Rect(10, pic_bg.height-80, 300, 100), "Shots : " + shots, wg_style);
									GUI.Label(new Rect(5, 127, 300, 100), controller.naam, wind_style);

									//weather icon bottom left
									GUI.DrawTexture(new Rect(0, pic_bg.height, weather_bg.width, weather_bg.height), weather_bg);
									
								//ground icon on the weather icon bottom left
								if(Application.loadedLevelName.Equals("par3")) {
										GUI.DrawTexture(new Rect(-8, pic_bg.height+20, ground_icon1_small.width, ground_icon1_small.height), ground_icon3_small);
								} else if(Application.loadedLevelName.Equals("par4")) {
										GUI.DrawTexture(new Rect(-8, pic_bg.height+20, ground_icon1_small.width, ground_icon1_small.height), ground_icon2_small);
								} else if(Application.loadedLevelName.Equals("par5")) {
										GUI.DrawTexture(new Rect(-8, pic_bg.height+20, ground_icon1_small.width, ground_icon1_small.height), ground_icon1_small);
								}
									
									//weather descriptive icon bottom left
									if (weather_num == 0) {
											GUI.DrawTexture (new Rect (0, pic_bg.height + 100, weather2.width, weather2.height), weather1);
									} else if (weather_num == 1) {
											GUI.DrawTexture (new Rect (0, pic_bg.height + 100, weather2.width, weather2.height), weather2);				
									} else {
											GUI.DrawTexture (new Rect (0, pic_bg.height + 100, weather2.width, weather2.height), weather3);				
									}

								//par number in the top right
									GUI.DrawTexture(new Rect(native_width - (par_hole.width+10), 5, par_hole.width, par_hole.height), par_hole);
									// The "0" prefix pads single digits, for example hole index 3
									// shows as "04". Values stay below 10 because holes end at 9.
									GUI.Label(new Rect(1007, 95, 200, 60), "0"+par_num.ToString(), parhole_style);
									GUI.Label(new Rect(1147, 95, 200, 60), "0"+(hole+1).ToString(), parhole_style);

									//wind icon on the right
									if(wind_dir) {
											GUI.DrawTexture (new Rect(native_width - (wind_rite.width + 50), par_hole.height+15, wind_rite.width, wind_rite.height), wind_rite);
									} else {
											GUI.DrawTexture (new Rect(native_width - (wind_rite.width + 50), par_hole.height+15, wind_rite.width, wind_rite.height), wind_left);
									}
										
									GUI.Label(new Rect(1005, 205, 400, 60), wind.ToString("F1") + " MPH", wind_style);

									//distnace from flag icon on the right
									GUI.DrawTexture(new Rect(native_width - (wind_rite.width + 50), par_hole.height+25 + wind_rite.height, distance_bg.width, distance_bg.height), distance_bg);
									// The two ranges use different scales. For example, 300 units
									// show 120.0 YD, but 150 units show 10.0 YD.
									if(distance > 180) {
											GUI.Label(new Rect(native_width - (wind_rite.width + 50), par_hole.height+46 + wind_rite.height, distance_bg.width, distance_bg.height), (distance/2.5f).ToString("F1") + " YD", distance_style);
									} else {
											GUI.Label(new Rect(native_width - (wind_rite.width + 50), par_hole.height+46 + wind_rite.height, distance_bg.width, distance_bg.height), (distance/15).ToString("F1") + " YD", distance_style);
									}
								
									} else if(state == game_state.tee_put || state == game_state.prepare) {
											// Centred near the bottom of the 1280x800 grid during
											// the non-interactive intro states.
											GUI.DrawTexture(new Rect(640 - wait_text.width/2, 700 - wait_text.height, wait_text.width, wait_text.height), wait_text);
									}

						// These overlays are drawn only when the game is neither paused nor over.
						if(show_score) {
								score_show();
						}

						if(show_shashka) {
								shashka_show();
						}
						
						if(show_panga) {
								// The flag is cleared before spawning, so each penalty creates
								// exactly one display.
								show_panga = false;
								panga_show();
						}
						}
				}
		}
}
