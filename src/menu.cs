/*
 * Runs a three-stage start menu drawn with Unity's immediate-mode GUI: a title screen with help
 * and quit sub-screens, a selection screen with tabs for character, outfit, course, weather and
 * bag, and a name-entry screen that saves the name and loads the chosen scene. Start restores
 * saved choices from PlayerPrefs into private fields and into static fields on controller and
 * banda. Update swaps the background, scrolls the help image, shows or hides the character models
 * and turns Escape into backward navigation. OnGUI draws whichever stage the flags select and
 * changes those flags when buttons are pressed, so Update and OnGUI share all navigation state.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]

public class menu : MonoBehaviour
{
	public GameObject characters;
	public GameObject background;
	public Sprite bg1;
	public Sprite bg3;
	// Native UI Size
	float native_width = 1280;
	float native_height = 800;
	
	//Texture 
	public Texture title;
	//cache texture
	public Texture vincent1;//Vincent
	/// <summary>
	/// The numbered textures are the three outfits for character index 1, picked by dress index
	/// plus one; the mail_top/mail_bottom pairs below are the same three outfits for character
	/// index 0.
	/// </summary>
	public Texture vincent2;
	public Texture vincent3;
	public Texture mail_top1;//Mail
	public Texture mail_top2;
	public Texture mail_top3;
	public Texture mail_bottom1;
	public Texture mail_bottom2;
	public Texture mail_bottom3;
	
	public Texture quit_bg;
	
	/***mat***/
	public Material vincent_mat;
	/// <summary>
	/// Setting mainTexture on these material assets changes every renderer that uses them, which is
	/// how both the outfit preview and the confirmed outfit reach the character models.
	/// </summary>
	public Material mail_top_mat;
	public Material mail_bottom_mat;
	public Texture eyn;
	
	
	//flag 
	bool isplay;
	/// <summary>
	/// Every transition in Update and OnGUI keeps exactly one of first, second and isname true;
	/// isplay, ishelp and isquit pick the title sub-screen, and the five tab flags pick the
	/// selection tab.
	/// </summary>
	bool ishelp;
	bool ischar;
	bool isdress;
	bool iscourse;
	bool isweather;
	bool iskit;
	bool isquit;
	bool first;
	bool second = false;
	bool isname = false;
	
	public GUIStyle yes;
	public GUIStyle no;
	public GUIStyle tbox;
	
	public GUIStyle play;
	public GUIStyle mgames;
	public GUIStyle share;
	public GUIStyle help;
	public GUIStyle sound_on;
	public GUIStyle sound_off;
	public GUIStyle music_off;
	public GUIStyle music_on;
	public GUIStyle i;
	public GUIStyle ls;
	public GUIStyle play_play;
	public GUIStyle next_next;
	public GUIStyle bag1;
	public GUIStyle bag2;
	public GUIStyle bag3;
	public GUIStyle sunny;
	public GUIStyle cloudy;
	public GUIStyle rainy;
	
	/// <summary>
	/// mpos is the pointer height at the last press; vslide is the help image's vertical offset,
	/// kept in [-1210, 0] because the 2010-high image minus the 800-high screen leaves 1210 to
	/// scroll.
	/// </summary>
	float mpos;
	float vslide;
	
	/// <summary>
	/// Browsing positions, not saved: they restart at 0 when the component starts, and the arrow
	/// buttons keep character in 0..1 and dress, course and kit in 0..2.
	/// </summary>
	int sel_character_index;
	int sel_dress_index;
	int sel_course_index;
	int sel_weather_index;
	int sel_kit_index;
	/// <summary>
	/// Being static, this survives reloading the scene, so the interstitial is requested only on
	/// the first title-screen draw in a run.
	/// </summary>
	[System.NonSerialized]
	public static bool show_title_ad = true;
	
	/// <summary>
	/// Confirmed outfit index, loaded from and saved to the "banda_mat" key; it is stored without
	/// the character it was chosen on.
	/// </summary>
	int banda_mat;
	
	public Texture sel_character_tex;
	public Texture sel_dress_tex;
	public Texture sel_course_tex;
	public Texture sel_weather_tex;
	public Texture sel_kit_tex;
	public Texture taala;
	public Texture help_bg;
	public Texture selected_text;
	public Texture click_item;
	public Texture tick;
	
	/// <summary>
	/// Scene name loaded when the name is confirmed; course buttons set it to "par3", "par4" or
	/// "par5" and save it under "course".
	/// </summary>
	string lod_name;
	
	public GUIStyle sel_character;
	public GUIStyle sel_dress;
	public GUIStyle sel_course;
	public GUIStyle sel_weather;
	public GUIStyle sel_kit;
	public GUIStyle next;
	public GUIStyle back;
	public GUIStyle forward;
	public GUIStyle bakward;
	public GUIStyle pine_vally;
	public GUIStyle oakmont;
	public GUIStyle cypress;
	
	public AudioClip bg_music;
	public AudioClip click_sound;
	public AudioClip aud_select_char;
	public AudioClip aud_select_dress;
	public AudioClip aud_select_course;
	public AudioClip aud_select_weather;
	public AudioClip aud_select_bag;
	public AudioClip aud_select_name;
	
	
	
	/// <summary>
	/// Restores saved choices and resets the menu to the title screen with music started if
	/// enabled.
	/// </summary>
	public virtual void  Start()
	{
		// timeScale is global and persists across scene loads, so it is set back to normal speed
		// here.
		Time.timeScale = 1.0f;
		controller.banda_set = PlayerPrefs.GetInt("banda");
		
		banda_mat = PlayerPrefs.GetInt("banda_mat");
		
		lod_name = PlayerPrefs.GetString("course","par3");
		
		// Uses the same mapping as the weather buttons: (5,2) gives 1, (5,1) gives 0, (3,1) gives
		// 2; any other pair, including the (0,0) defaults on a first run, leaves banda.weather_num
		// unchanged.
		if(PlayerPrefs.GetInt("c",0)== 5 && PlayerPrefs.GetInt("w",0) == 2)
			banda.weather_num = 1;
		else if(PlayerPrefs.GetInt("c",0)== 5 && PlayerPrefs.GetInt("w",0) == 1)
			banda.weather_num = 0;
		else if(PlayerPrefs.GetInt("c",0)== 3 && PlayerPrefs.GetInt("w",0) == 1)
			banda.weather_num = 2;
		
		banda.danda_set = PlayerPrefs.GetInt("stik",0);
		
		// Set the default flag values
		isplay = true;
		ishelp = false;
		ischar = false;
		isdress = false;
		iscourse = false;
		isweather = false;
		iskit = false;
		isquit = false;
		
		first = true;
		second = false;
		isname = false;
		// Defaults to an empty string, so the name field starts empty on a first run.
		controller.naam = PlayerPrefs.GetString("name",string.Empty);
		
		//play bg music
		if(PlayerPrefs.GetInt("music") == 0)
		{
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().clip = bg_music;
			GetComponent<AudioSource>().Play();
		}
		
	}
	
	
	/// <summary>
	/// Runs before OnGUI handles input each frame; its flag changes are seen by the next GUI pass.
	/// </summary>
	public virtual void  Update()
	{
		
		// Since one stage flag is always true, this sets bg1 on the title stage and bg3 on the
		// other two.
		if(first)
			background.GetComponent<SpriteRenderer>().sprite = bg1;
		else if (second || isname)
			background.GetComponent<SpriteRenderer>().sprite = bg3;
		
		if(ishelp)
		{
			// While held, the offset moves by a tenth of the distance from the press point on
			// every frame, so it works like a joystick: a finger 100 px above the press point
			// lowers vslide by 10 per frame, moving the image up.
			if (Input.GetMouseButtonDown(0))mpos = Input.mousePosition.y;
			if (Input.GetMouseButton(0))
			{
				vslide -= (Input.mousePosition.y - mpos)/10;
				vslide = Mathf.Clamp(vslide, -1210, 0);
			}			
		}
		
		// Models show only on the character and outfit tabs of the selection stage.
		if((isdress || ischar) && second)
			characters.SetActive(true);
		else
			characters.SetActive(false);
		
		// Escape steps backward: help or quit returns to the title, the title opens the quit
		// dialog, selection returns to the title, and name entry returns to selection on the tab
		// last shown.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(PlayerPrefs.GetInt("sound") == 0)
			GetComponent<AudioSource>().PlayOneShot(click_sound);
			if(first)
			{
				if(ishelp)
				{
					ishelp = false;
					isplay = true;
				}
				else if(isquit)
				{
					isquit = false;
					isplay = true;
				}
				else
				{
					isquit = true;
					isplay = false;
				}
			}
			else if(second)
			{
				second = false;
				first = true;
				isplay = true;
			}
			else if(isname)
			{
				second = true;
				isname = false;
			}
		}
		
		
	}
	
	public virtual void  OnGUI()
	{
		// Screen size is an int divided by a float, so the scale is fractional; on a 1920x1200
		// screen both factors are 1.5 and the 356x124 play button draws at 534x186.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		
		/* Scale */
		GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
		
		
		if(first)
		{
			if(isplay)
			{
				if(show_title_ad)
				{
					AdsManager.SharedObject().ShowInterstitialAd();
					show_title_ad = false;	
				}
				
				GUI.DrawTexture(new Rect(480,150,title.width,title.height),title);
				// Play hides the banner and enters the selection stage on the character tab.
				if (GUI.Button (new Rect (400,617,356,124),"",play))
				{
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					
					AdsManager.SharedObject().HideBanner();
					
					isplay = false;
					ishelp = false;
					ischar = true;
					isdress = false;
					iscourse = false;
					isweather = false;
					iskit = false;
					isquit = false;
					
					first = false;
					second = true;
					isname = false;
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(aud_select_char);
				}
				
				if (GUI.Button (new Rect (75,550,297,106),"",mgames))
				{
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
				}
				
				if (GUI.Button (new Rect (75,670,297,106),"",share))
				{
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					SocialNetworks.ShareURL("Ultimate Golf Master 3D","https://play.google.com/store/apps/details?id=com.example.ultimate.golf.master");
				}
				
				if (GUI.Button (new Rect (1140,675,106,106),"",help))
				{
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					ishelp = true;
					isplay = false;
				}
				
				// The button shows the current state; pressing it stores the opposite value and
				// either stops the music or restarts it looping.
				if(PlayerPrefs.GetInt("music") == 0)
				{
					if (GUI.Button (new Rect (1000,675,106,106),"",music_on))
					{
						if(PlayerPrefs.GetInt("sound") == 0)
							GetComponent<AudioSource>().PlayOneShot(click_sound);
						PlayerPrefs.SetInt("music",1);
						GetComponent<AudioSource>().Stop();
					}
				}
				else
				{
					if (GUI.Button (new Rect (1000,675,106,106),"",music_off))
					{
						if(PlayerPrefs.GetInt("sound") == 0)
							GetComponent<AudioSource>().PlayOneShot(click_sound);
						PlayerPrefs.SetInt("music",0);
						GetComponent<AudioSource>().loop = true;
						GetComponent<AudioSource>().clip = bg_music;
						GetComponent<AudioSource>().Play();
					}
				}
				
				// Same toggle pattern for sound effects, which every other button checks before
				// playing a clip.
				if(PlayerPrefs.GetInt("sound") == 0)
				{
					if (GUI.Button (new Rect (860,675,106,106),"",sound_on))
						PlayerPrefs.SetInt("sound",1);
				}
				else
				{
					
					if (GUI.Button (new Rect (860,675,106,106),"",sound_off))
					{
					if(PlayerPrefs.GetInt("sound") == 0)
					GetComponent<AudioSource>().PlayOneShot(click_sound);
						
					PlayerPrefs.SetInt("sound",0);
					
					}
				}
			}
			else if(ishelp)
			{
				// No buttons are drawn here; Update's Escape handling leaves the help screen and
				// its drag handling supplies vslide.
				GUI.DrawTexture(new Rect(0, vslide,native_width,2010),help_bg);
			}
			else if(isquit)
			{
				// The dialog is centred on the native centre (640, 400) using the texture's own
				// size.
				GUI.DrawTexture(new Rect(640 - (quit_bg.width/2),400-(quit_bg.height/2),quit_bg.width,quit_bg.height),quit_bg);
				if (GUI.Button (new Rect (442,420,178,104),"",yes))
				{
					Application.Quit();
				}
				if (GUI.Button (new Rect (660,420,178,104),"",no))
				{
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					isquit = false;
					isplay = true;
				}
			}
			
		}//first
		else if(second)
		{
			if (GUI.Button (new Rect (10,610,273,99),"",back))
			{
				if(PlayerPrefs.GetInt("sound") == 0)
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				second = false;
				first = true;
				isplay = true;
			}
			
			// first_play stays 0 until a name is confirmed once. Until then Next walks the tabs in
			// order, character, outfit, course, weather, bag and then name, and the tab buttons do
			// nothing; afterwards Play jumps straight to name entry and any tab can be opened.
			if(PlayerPrefs.GetInt("first_play",0) == 1)
			{
				
				if (GUI.Button (new Rect (997,610,273,99),"",play_play))
				{
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(aud_select_name);
					isname = true;
					second = false;
				}
			}
			else
			{
				if (GUI.Button (new Rect (997,610,273,99),"",next_next))
				{
					// The clip is chosen from the tab being left before the flags change below, so
					// it announces the tab being entered.
					if(PlayerPrefs.GetInt("sound") == 0)
					{
						if(ischar)
							GetComponent<AudioSource>().PlayOneShot(aud_select_dress);
						else if(isdress)
							GetComponent<AudioSource>().PlayOneShot(aud_select_course);
						else if(iscourse)
							GetComponent<AudioSource>().PlayOneShot(aud_select_weather);
						else if(isweather)
							GetComponent<AudioSource>().PlayOneShot(aud_select_bag);
						else if(iskit)
							GetComponent<AudioSource>().PlayOneShot(aud_select_name);
					}
										
					
					if(ischar)
					{
						ischar = false;
						isdress = true;
						iscourse = false;
						isweather = false;
						iskit = false;
					}
					else if(isdress)
					{
						ischar = false;
						isdress = false;
						iscourse = true;
						isweather = false;
						iskit = false;
					}
					else if(iscourse)
					{
						ischar = false;
						isdress = false;
						iscourse = false;
						isweather = true;
						iskit = false;
					}
					else if(isweather)
					{
						ischar = false;
						isdress = false;
						iscourse = false;
						isweather = false;
						iskit = true;
					}
					else if(iskit)
						{
							isname = true;
							second = false;
						}
				}
				
			}
			
			// The button call comes first in each condition so the tab is always drawn; the other
			// tests only decide whether a click acts, so clicking the open tab, or any tab before
			// first_play is set, does nothing.
			if (GUI.Button (new Rect (1,0,254,140),"",sel_character) && !ischar && PlayerPrefs.GetInt("first_play",0) == 1)
				{
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(aud_select_char);
					ischar = true;
					isdress = false;
					iscourse = false;
					isweather = false;
					iskit = false;
				}
			
			if (GUI.Button (new Rect (256,0,255,140),"",sel_dress) && !isdress && PlayerPrefs.GetInt("first_play",0) == 1)
				{
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(aud_select_dress);
					ischar = false;
					isdress = true;
					iscourse = false;
					isweather = false;
					iskit = false;
				}
			
			if (GUI.Button (new Rect (512,0,255,140),"",sel_course) && !iscourse && PlayerPrefs.GetInt("first_play",0) == 1)
				{
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(aud_select_course);
					ischar = false;
					isdress = false;
					iscourse = true;
					isweather = false;
					iskit = false;
				}
			
			if (GUI.Button (new Rect (768,0,255,140),"",sel_weather) && !isweather && PlayerPrefs.GetInt("first_play",0) == 1)
				{
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(aud_select_weather);
					ischar = false;
					isdress = false;
					iscourse = false;
					isweather = true;
					iskit = false;
				}
			
			if (GUI.Button (new Rect (1024,0,255,140),"",sel_kit) && !iskit && PlayerPrefs.GetInt("first_play",0) == 1)
				{
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(aud_select_bag);
					ischar = false;
					isdress = false;
					iscourse = false;
					isweather = false;
					iskit = true;
				}
			
			if(ischar)
			{
				GUI.DrawTexture(new Rect (1,0,254,140),sel_character_tex);
				// The preview expects at least two children under characters, showing child 0 or
				// child 1 to match the browsed index.
				if(sel_character_index == 0)
				{
					characters.transform.GetChild(0).gameObject.SetActive(true);
					characters.transform.GetChild(1).gameObject.SetActive(false);
				}
				else if (sel_character_index == 1)
				{
					characters.transform.GetChild(0).gameObject.SetActive(false);
					characters.transform.GetChild(1).gameObject.SetActive(true);
				}
				
				if(sel_character_index != 0)
				if (GUI.Button (new Rect (100,334,132,144),"",bakward))
				{
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					sel_character_index--;
				}
				
				if(sel_character_index != 1)
				if (GUI.Button (new Rect (1036,334,132,144),"",forward))
				{
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					sel_character_index++;
				}
				
				// The button over the model confirms the browsed character into
				// controller.banda_set and the "banda" key.
				if (GUI.Button (new Rect (540,160,200,500),"",ls))
				{
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					controller.banda_set = sel_character_index;
					PlayerPrefs.SetInt("banda",sel_character_index);
				}
				
				// The label compares the confirmed character with the browsed one, so it reads as
				// selected only when they match.
				if(controller.banda_set == sel_character_index)
					GUI.DrawTexture(new Rect (843,150,332,83),selected_text);
				else
					GUI.DrawTexture(new Rect (760,150,500,42),click_item);
			}
			else if(isdress)
			{
				GUI.DrawTexture(new Rect (256,0,255,140),sel_dress_tex);
				
				if(sel_dress_index != 0)
				if (GUI.Button (new Rect (100,334,132,144),"",bakward))
				{
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					sel_dress_index--;
				}
				
				if(sel_dress_index != 2)
				if (GUI.Button (new Rect (1036,334,132,144),"",forward))
				{
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					sel_dress_index++;
				}
				
				// Every frame the browsed outfit is written onto the browsed character's
				// materials, whether or not it has been confirmed.
				if(sel_character_index == 0)
				{
					if(sel_dress_index == 0)
					{
						mail_top_mat.mainTexture = mail_top1;
						mail_bottom_mat.mainTexture = mail_bottom1;
						if (GUI.Button (new Rect (540,150,200,500),"",ls))
						{
							if(PlayerPrefs.GetInt("sound") == 0)
								GetComponent<AudioSource>().PlayOneShot(click_sound);
							banda_mat = 0;
							PlayerPrefs.SetInt("banda_mat",sel_dress_index);
						}
					}
					else if(sel_dress_index == 1)
					{
						mail_top_mat.mainTexture = mail_top2;
						mail_bottom_mat.mainTexture = mail_bottom2;
						if (GUI.Button (new Rect (540,150,200,500),"",ls))
						{
							if(PlayerPrefs.GetInt("sound") == 0)
								GetComponent<AudioSource>().PlayOneShot(click_sound);
							banda_mat = 1;
							PlayerPrefs.SetInt("banda_mat",sel_dress_index);
						}
					}
					else if(sel_dress_index == 2)
					{
						mail_top_mat.mainTexture = mail_top3;
						mail_bottom_mat.mainTexture = mail_bottom3;
						if (GUI.Button (new Rect (540,150,200,500),"",ls))
						{
							if(PlayerPrefs.GetInt("sound") == 0)
								GetComponent<AudioSource>().PlayOneShot(click_sound);
							banda_mat = 2;
							PlayerPrefs.SetInt("banda_mat",sel_dress_index);
						}
					}
				}
				else if(sel_character_index == 1)
					if(sel_dress_index == 0)
					{
						vincent_mat.mainTexture = vincent1;
						
						if (GUI.Button (new Rect (540,150,200,500),"",ls))
						{
							if(PlayerPrefs.GetInt("sound") == 0)
								GetComponent<AudioSource>().PlayOneShot(click_sound);
							banda_mat = 0;
							PlayerPrefs.SetInt("banda_mat",sel_dress_index);
						}
					}
					else if(sel_dress_index == 1)
					{
						vincent_mat.mainTexture = vincent2;
						if (GUI.Button (new Rect (540,150,200,500),"",ls))
						{
							if(PlayerPrefs.GetInt("sound") == 0)
								GetComponent<AudioSource>().PlayOneShot(click_sound);
							banda_mat = 1;
							PlayerPrefs.SetInt("banda_mat",sel_dress_index);
						}
					}
					else if(sel_dress_index == 2)
					{
						vincent_mat.mainTexture = vincent3;
						if (GUI.Button (new Rect (540,150,200,500),"",ls))
						{
							if(PlayerPrefs.GetInt("sound") == 0)
								GetComponent<AudioSource>().PlayOneShot(click_sound);
							banda_mat = 2;
							PlayerPrefs.SetInt("banda_mat",sel_dress_index);
						}
					}
				
				// The label compares with banda_mat alone, so an outfit confirmed on one character
				// also shows as selected when browsing the other.
				if(banda_mat == sel_dress_index)
					GUI.DrawTexture(new Rect (843,150,332,83),selected_text);
				else
					GUI.DrawTexture(new Rect (760,150,500,42),click_item);
			}
			else if(iscourse)
			{
				GUI.DrawTexture(new Rect (512,0,255,140),sel_course_tex);
				// Course 0 can always be chosen; courses 1 and 2 need the "oakmont" or "cypress"
				// key set to 1, otherwise their button still draws but ignores clicks and taala is
				// drawn over it.
				if(sel_course_index == 0)
				{
					if (GUI.Button (new Rect (340,240,600,383),"",pine_vally))
					{
						if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(click_sound);
						lod_name = "par3";
						PlayerPrefs.SetString("course",lod_name);	
					}
				}
				else if(sel_course_index == 1)
				{
					if (GUI.Button (new Rect (340,240,600,383),"",oakmont) && PlayerPrefs.GetInt("oakmont",0) == 1)
					{
						if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(click_sound);
						lod_name = "par4";
						PlayerPrefs.SetString("course",lod_name);	
					}
					
					if(PlayerPrefs.GetInt("oakmont",0) == 0)
						GUI.DrawTexture(new Rect(640 - (taala.width/2),400-(taala.height/2),taala.width,taala.height),taala);
					
				}
				else if(sel_course_index == 2)
				{
					if (GUI.Button (new Rect (340,240,600,383),"",cypress) && PlayerPrefs.GetInt("cypress",0) == 1)
					{
						if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(click_sound);
						lod_name = "par5";
						PlayerPrefs.SetString("course",lod_name);	
					}
					
					if(PlayerPrefs.GetInt("cypress",0) == 0)
						GUI.DrawTexture(new Rect(640 - (taala.width/2),400-(taala.height/2),taala.width,taala.height),taala);
					
				}
				
				
				if(sel_course_index != 0)
				{
					if (GUI.Button (new Rect (100,334,132,144),"",bakward))
					{
						if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(click_sound);
							sel_course_index--;
					}
				}
				
				if(sel_course_index != 2)
				{
					if (GUI.Button (new Rect (1036,334,132,144),"",forward))
					{
						if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(click_sound);
							sel_course_index++;
					}
				}
				
				// The saved scene name pairs with an index as par3 with 0, par4 with 1 and par5
				// with 2; the label shows selected only when the browsed course is the saved one.
				if((lod_name.Equals("par5") && sel_course_index == 2) || (lod_name.Equals("par4") && sel_course_index == 1) ||(lod_name.Equals("par3") && sel_course_index == 0))
					GUI.DrawTexture(new Rect (474,540,332,83),selected_text);
				else
					GUI.DrawTexture(new Rect (760,150,500,42),click_item);	
			}
			else if(isweather)
			{
				GUI.DrawTexture(new Rect (768,0,255,140),sel_weather_tex);
				
				// Each button writes a c/w pair and the matching weather_num; the tick is drawn
				// from the pair read back from PlayerPrefs, so it moves on the same frame as the
				// click.
				if (GUI.Button (new Rect (216,245,256,310),"",sunny))
				{
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					PlayerPrefs.SetInt("c",3);
					PlayerPrefs.SetInt("w",1);
					banda.weather_num = 2;
				}
				
				if (GUI.Button (new Rect (512,245,256,310),"",cloudy))
				{
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					banda.weather_num = 0;
					PlayerPrefs.SetInt("c",5);
					PlayerPrefs.SetInt("w",1);
				}
				
				if (GUI.Button (new Rect (808,245,256,310),"",rainy))
				{
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					PlayerPrefs.SetInt("c",5);
					PlayerPrefs.SetInt("w",2);
					banda.weather_num = 1;
				}
				
				// Each tick sits 38 px left of its button: 770, 474 and 178 against 808, 512 and
				// 216.
				if(PlayerPrefs.GetInt("c",0)== 5 && PlayerPrefs.GetInt("w",0) == 2)
				GUI.DrawTexture(new Rect(770,200,128,128),tick);
				
				if(PlayerPrefs.GetInt("c",0)== 5 && PlayerPrefs.GetInt("w",0) == 1)
				GUI.DrawTexture(new Rect(474,200,128,128),tick);
				
				if(PlayerPrefs.GetInt("c",0)== 3 && PlayerPrefs.GetInt("w",0) == 1)
				GUI.DrawTexture(new Rect(178,200,128,128),tick);
			}
			else if(iskit)
			{
				GUI.DrawTexture(new Rect (1024,0,255,140),sel_kit_tex);
				
				// Same arrow pattern as the outfit tab, keeping the bag index in 0..2.
				if(sel_kit_index != 0)
				if (GUI.Button (new Rect (100,334,132,144),"",bakward))
				{
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					sel_kit_index--;
				}
				
				if(sel_kit_index != 2)
				if (GUI.Button (new Rect (1036,334,132,144),"",forward) )
				{
					if(PlayerPrefs.GetInt("sound") == 0)
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					sel_kit_index++;
				}
				
				if(sel_kit_index == 0)
				{
					if (GUI.Button (new Rect (478,178,324,444),"",bag1))
					{
						if(PlayerPrefs.GetInt("sound") == 0)
							GetComponent<AudioSource>().PlayOneShot(click_sound);
						banda.danda_set = 0;
						PlayerPrefs.SetInt("stik",sel_kit_index);
					}
				}
				else if(sel_kit_index == 1)
				{
					if (GUI.Button (new Rect (478,178,324,444),"",bag2))
					{
						if(PlayerPrefs.GetInt("sound") == 0)
							GetComponent<AudioSource>().PlayOneShot(click_sound);
						banda.danda_set = 1;
						PlayerPrefs.SetInt("stik",sel_kit_index);
					}
				}
				else if(sel_kit_index == 2)
				{
					if (GUI.Button (new Rect (478,178,324,444),"",bag3))
					{
						if(PlayerPrefs.GetInt("sound") == 0)
							GetComponent<AudioSource>().PlayOneShot(click_sound);
						banda.danda_set = 2;
						PlayerPrefs.SetInt("stik",sel_kit_index);
					}
				}
				
				// The label compares with the confirmed banda.danda_set, loaded from "stik" in
				// Start.
				if(banda.danda_set == sel_kit_index)
					GUI.DrawTexture(new Rect (843,150,332,83),selected_text);
				else
					GUI.DrawTexture(new Rect (760,150,500,42),click_item);
			}
		}
		else if(isname)
		{
			// Returning keeps the last tab flag, so the selection stage reopens where it was left.
			if (GUI.Button (new Rect (10,610,273,99),"",back))
			{
				if(PlayerPrefs.GetInt("sound") == 0)
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				second = true;
				isname = false;
			}
			
			GUI.DrawTexture(new Rect(640 - (eyn.width/2),200,eyn.width,eyn.height),eyn);
			// TextField returns the edited text each frame and it is stored straight into
			// controller.naam, so edits persist across the back button.
			controller.naam = GUI.TextField(new Rect(272,360,736,80),controller.naam,tbox);
			
			// Next appears only with three or more characters; before saving, longer names are cut
			// to nine, so "abcdefghijk" is saved as "abcdefghi".
			if(controller.naam.Length > 2)
			{
				if (GUI.Button (new Rect (997,610,273,99),"",next))
				{
					
					if(controller.naam.Length > 9)
					controller.naam =	controller.naam.Substring(0,9);
						
					PlayerPrefs.SetString("name",controller.naam);
					// Setting first_play unlocks the tab buttons and the Play shortcut on later
					// visits to the selection stage.
					PlayerPrefs.SetInt("first_play",1);
					
					banda.hole = 0;
					
					// The outfit preview may have left a browsed, unconfirmed texture on the
					// shared materials. The confirmed banda_mat texture is reapplied to the
					// confirmed character here so that the loaded course shows the chosen outfit.
					if(controller.banda_set==0)
					{
						if(banda_mat == 0)
						{
							mail_top_mat.mainTexture = mail_top1;
							mail_bottom_mat.mainTexture = mail_bottom1;
						}
						else if(banda_mat == 1)
						{
							mail_top_mat.mainTexture = mail_top2;
							mail_bottom_mat.mainTexture = mail_bottom2;
						}
						else if(banda_mat == 2)
						{
							mail_top_mat.mainTexture = mail_top3;
							mail_bottom_mat.mainTexture = mail_bottom3;
						}
					}
					else if(controller.banda_set==1)
						if(banda_mat == 0)
						vincent_mat.mainTexture = vincent1;
						else if(banda_mat == 1)
						vincent_mat.mainTexture = vincent2;
						else if(banda_mat == 2)
						vincent_mat.mainTexture = vincent3;
					
					// Load only shows the platform's activity indicator; the scene named by
					// lod_name is requested right after it starts.
					StartCoroutine(Load());
					
					Application.LoadLevel(lod_name);
				}
			}
		}
	}
	
	public virtual IEnumerator  Load()
	{
		// The large indicator style is set before the indicator starts; the zero-second wait ends
		// the coroutine on a later frame.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		
		yield return new WaitForSeconds(0);		
	}
	public virtual void  Main()
	{}
}
