/*
 * Runs the main menu as an immediate-mode GUI. OnGUI draws exactly one screen, chosen in priority
 * order from the Isdialog, helpdialog and levelshow flags: the quit dialog, then help, then the
 * level map, and otherwise the main buttons. Buttons and the Escape key in Update set those flags.
 * Every position is written for an 800×480 layout and scaled to the current screen by GetWidth and
 * GetHeight. The level map reads per-level unlock flags from PlayerPrefs and loads the chosen
 * scene by build index, and the sound toggle copies its state into main_menu.soundbool.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class live_manue : MonoBehaviour
{
	public GUIStyle playStyle;

	public GUIStyle moreStyle;

	public GUIStyle shareStyle;

	public GUIStyle soundon;

	public GUIStyle soundoff;

	public GUIStyle backStyle;

	public GUIStyle NextStyle;

	public Texture2D title;

	public Texture2D aboutUs;

	public Texture2D dialogframe;

	public GUIStyle yes;

	public GUIStyle no;

	public GUIStyle help;

	public Rect playPos;

	/// <summary>
	/// Starts true from the constructor and decides which of the two sound buttons is drawn at
	/// soundpos.
	/// </summary>
	public bool IsSound;

	/// <summary>
	/// When true, the quit confirmation is open and takes priority over every other screen in
	/// OnGUI.
	/// </summary>
	public bool Isdialog;

	public bool helpdialog;

	public bool levelshow;

	public Rect morePos;

	public Rect sharePos;

	public Rect titlePos;

	public Rect helpose;

	public Rect soundpos;

	public Rect aboutCPos;

	public Rect backPos;

	public Rect NextPos;

	public GameObject canvas;

	public Rect levelFramePos;

	public Rect backPos1;

	/// <summary>
	/// Set when an unlocked level is clicked; after that, MapMenu starts the Load coroutine on each
	/// pass it runs.
	/// </summary>
	private bool isLoadingLevel;

	public GUIStyle buttonStyle;

	public GUIStyle backStyle1;

	public GUIStyle level1Texture;

	public GUIStyle level2Texture;

	public GUIStyle level3Texture;

	public GUIStyle level4Texture;

	public GUIStyle level5Texture;

	public GUIStyle level6Texture;

	public GUIStyle level7Texture;

	public GUIStyle level8Texture;

	public GUIStyle level9Texture;

	public GUIStyle level10Texture;

	public GUIStyle level11Texture;

	public GUIStyle level12Texture;

	public Texture2D levelFrame;

	public Texture LevelLockedTexture;

	/// <summary>
	/// Becomes true the first time the quit dialog is drawn and is not reset in this class, so the
	/// dialog schedules show_ad only once.
	/// </summary>
	public bool quitbool;

	/// <summary>
	/// Selects the second page of the level map (levels 7 to 12) instead of the first.
	/// </summary>
	public bool OnNext;

	[NonSerialized]
	public static bool isMenuAds;

	static live_manue()
	{
		isMenuAds = true;
	}

	public live_manue()
	{
		IsSound = true;
	}

	/// <summary>
	/// The rectangles are computed once here, so a later change in resolution keeps the layout
	/// measured at startup.
	/// </summary>
	public virtual void Start()
	{
		playStyle.normal.background = (Texture2D)Resources.Load("MainMenu/menu_Play_N");
		title = (Texture2D)Resources.Load("MainMenu/Title");
		dialogframe = (Texture2D)Resources.Load("dialog_frame");
		aboutUs = (Texture2D)Resources.Load("Help");
		yes.normal.background = (Texture2D)Resources.Load("Yes_OFF");
		no.normal.background = (Texture2D)Resources.Load("No_OFF");
		shareStyle.normal.background = (Texture2D)Resources.Load("MainMenu/share");
		moreStyle.normal.background = (Texture2D)Resources.Load("MainMenu/more-games_on");
		soundon.normal.background = (Texture2D)Resources.Load("MainMenu/music_on");
		soundoff.normal.background = (Texture2D)Resources.Load("MainMenu/music_off");
		help.normal.background = (Texture2D)Resources.Load("MainMenu/menu_Help_N");
		backStyle.normal.background = (Texture2D)Resources.Load("back");
		playPos = new Rect(GetWidth(590), GetHeight(170), GetWidth(200), GetHeight(50));
		morePos = new Rect(GetWidth(590), GetHeight(231), GetWidth(200), GetHeight(50));
		titlePos = new Rect(GetWidth(20), GetHeight(15), GetWidth(300), GetHeight(200));
		helpose = new Rect(GetWidth(590), GetHeight(292), GetWidth(200), GetHeight(50));
		sharePos = new Rect(GetWidth(590), GetHeight(353), GetWidth(200), GetHeight(50));
		soundpos = new Rect(GetWidth(10), GetHeight(394), GetWidth(60), GetHeight(50));
		aboutCPos = new Rect(0, 0, GetWidth(800), GetHeight(480));
		backPos = new Rect(GetWidth(580), GetHeight(5), GetWidth(104), GetHeight(40));
		NextPos = new Rect(GetWidth(560), GetHeight(340), GetWidth(154), GetHeight(50));
		levelFramePos = new Rect(GetWidth(80), GetHeight(5), GetWidth(670), GetHeight(400));
		backPos1 = new Rect(GetWidth(120), GetHeight(340), GetWidth(154), GetHeight(50));
		LevelLockedTexture = (Texture)Resources.Load("LevelsMenu/lock");
		levelFrame = (Texture2D)Resources.Load("LevelsMenu/level screen");
		backStyle1.normal.background = (Texture2D)Resources.Load("back");
		NextStyle.normal.background = (Texture2D)Resources.Load("next");
		level1Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/Level 1");
		level2Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/Level 2");
		level3Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/Level 3");
		level4Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/Level 4");
		level5Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/Level 5");
		level6Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/Level 6");
		level7Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/Level 7");
		level8Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/Level 8");
		level9Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/Level 9");
		level10Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/Level 10");
		level11Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/Level 11");
		level12Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/Level 12");
		// Marks scene index 2 as unlocked every time the menu starts, so the first level button
		// can always be played.
		PlayerPrefs.SetInt("LockedLevel2", 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Escape closes the highest open overlay, in the order help, level map, quit dialog; with none
	/// open it opens the quit dialog. Only one branch runs per press.
	/// </summary>
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && helpdialog)
		{
			helpdialog = false;
		}
		else if (Input.GetKeyDown(KeyCode.Escape) && levelshow)
		{
			levelshow = false;
		}
		else if (Input.GetKeyDown(KeyCode.Escape) && Isdialog)
		{
			Isdialog = false;
		}
		else if (Input.GetKeyDown(KeyCode.Escape))
		{
			Isdialog = true;
		}
	}

	/// <summary>
	/// Only one screen is drawn per GUI event, so while the quit dialog is open nothing behind it
	/// is shown or clickable.
	/// </summary>
	public virtual void OnGUI()
	{
		if (Isdialog)
		{
			quitdialog();
		}
		else if (helpdialog)
		{
			showAboutWindow();
		}
		else if (levelshow)
		{
			MapMenu();
		}
		else
		{
			showgui();
		}
	}

	public virtual void showgui()
	{
		GUI.DrawTexture(titlePos, title);
		if (GUI.Button(playPos, string.Empty, playStyle))
		{
			levelshow = true;
			Invoke("show_ad", 0.3f);
		}
		if (GUI.Button(morePos, string.Empty, moreStyle))
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=MileVio");
		}
		if (GUI.Button(helpose, string.Empty, help))
		{
			helpdialog = true;
		}
		if (GUI.Button(sharePos, string.Empty, shareStyle))
		{
			Debug.Log("CALLED");
			SocialNetworks.ShareURL("Jurassic Dino Hunting", "https://play.google.com/store/apps/details?id=com.milevio.jurassic.dino.hunting");
		}
		// Both sound buttons share soundpos and IsSound picks which one is drawn. A click flips
		// IsSound, mutes or unmutes this object's AudioSource and sets main_menu.soundbool, which
		// the creature script checks before playing its attack sound.
		if (IsSound && GUI.Button(soundpos, string.Empty, soundon))
		{
			IsSound = false;
			GetComponent<AudioSource>().mute = true;
			main_menu.soundbool = false;
		}
		if (!IsSound && GUI.Button(soundpos, string.Empty, soundoff))
		{
			IsSound = true;
			GetComponent<AudioSource>().mute = false;
			main_menu.soundbool = true;
		}
	}

	public virtual void quitdialog()
	{
		if (!quitbool)
		{
			quitbool = true;
			Invoke("show_ad", 0.3f);
		}
		// The dialog frame and both buttons are positioned in 800×480 reference units; Yes quits
		// the application and No only clears Isdialog.
		GUI.DrawTexture(new Rect(GetWidth(120), GetHeight(50), GetWidth(550), GetHeight(350)), dialogframe);
		if (GUI.Button(new Rect(GetWidth(190), GetHeight(280), GetWidth(120), GetHeight(40)), string.Empty, yes))
		{
			Application.Quit();
		}
		if (GUI.Button(new Rect(GetWidth(450), GetHeight(280), GetWidth(120), GetHeight(40)), string.Empty, no))
		{
			Isdialog = false;
		}
	}

	/// <summary>
	/// Scales a y coordinate or height from the 480-row reference to the screen as value/480 of
	/// Screen.height, turned into an int by parseInt. Example: GetHeight(170) on a 720-row screen
	/// gives 35.4%, which comes to about 255.
	/// </summary>
	public virtual int GetHeight(float value)
	{
		float percent = value * 100 / 480;
		return UnityBuiltins.parseInt(Screen.height * percent / 100);
	}

	/// <summary>
	/// Scales an x coordinate or width from the 800-column reference in the same way. Example:
	/// GetWidth(590) on a 1600-pixel-wide screen gives 73.75%, which is 1180.
	/// </summary>
	public virtual int GetWidth(float value)
	{
		float percent = value * 100 / 800;
		return UnityBuiltins.parseInt(Screen.width * percent / 100);
	}

	/// <summary>
	/// Back on page two returns to page one, and on page one it closes the map. Each page lays out
	/// six levels in a 3×2 grid and passes scene build indices 2 to 13.
	/// </summary>
	public virtual void MapMenu()
	{
		GUI.DrawTexture(levelFramePos, levelFrame);
		if (GUI.Button(backPos1, string.Empty, backStyle1))
		{
			if (OnNext)
			{
				OnNext = false;
			}
			else
			{
				levelshow = false;
			}
		}
		if (GUI.Button(NextPos, string.Empty, NextStyle))
		{
			OnNext = true;
		}
		if (isLoadingLevel)
		{
			StartCoroutine(Load());
		}
		if (!OnNext)
		{
			createLevelItem(2, GetWidth(180), GetHeight(160), GetWidth(90), GetHeight(70), level1Texture);
			createLevelItem(3, GetWidth(340), GetHeight(160), GetWidth(90), GetHeight(70), level2Texture);
			createLevelItem(4, GetWidth(510), GetHeight(160), GetWidth(90), GetHeight(70), level3Texture);
			createLevelItem(5, GetWidth(180), GetHeight(260), GetWidth(90), GetHeight(70), level4Texture);
			createLevelItem(6, GetWidth(340), GetHeight(260), GetWidth(90), GetHeight(70), level5Texture);
			createLevelItem(7, GetWidth(510), GetHeight(260), GetWidth(90), GetHeight(70), level6Texture);
		}
		else if (OnNext)
		{
			createLevelItem(8, GetWidth(180), GetHeight(160), GetWidth(90), GetHeight(70), level7Texture);
			createLevelItem(9, GetWidth(340), GetHeight(160), GetWidth(90), GetHeight(70), level8Texture);
			createLevelItem(10, GetWidth(510), GetHeight(160), GetWidth(90), GetHeight(70), level9Texture);
			createLevelItem(11, GetWidth(180), GetHeight(260), GetWidth(90), GetHeight(70), level10Texture);
			createLevelItem(12, GetWidth(340), GetHeight(260), GetWidth(90), GetHeight(70), level11Texture);
			createLevelItem(13, GetWidth(510), GetHeight(260), GetWidth(90), GetHeight(70), level12Texture);
		}
	}

	/// <summary>
	/// level is a scene build index. The method writes levelTOload and then reads it back for the
	/// load, and a missing LockedLevel key reads as 0, which counts as locked.
	/// </summary>
	public virtual void createLevelItem(int level, float x, float y, float w, float h, GUIStyle lvltextur)
	{
		PlayerPrefs.SetInt("levelTOload", level);
		bool locked;
		if (PlayerPrefs.GetInt(RuntimeServices.op_Addition("LockedLevel", level)) == 0)
		{
			locked = true;
		}
		else
		{
			locked = false;
		}
		Rect rect = new Rect(x, y, w, h);
		// GUI.Button runs before !locked is tested, so a locked level's button is still drawn and
		// clickable but loads nothing.
		if (GUI.Button(rect, string.Empty, lvltextur) && !locked)
		{
			isLoadingLevel = true;
			Application.LoadLevel(PlayerPrefs.GetInt("levelTOload"));
		}
		if (locked)
		{
			buttonStyle.normal.background = (Texture2D)LevelLockedTexture;
			// The lock icon is offset 70 by 35 reference units from the item's corner, so it
			// overhangs the item's right and bottom edges.
			GUI.Button(new Rect(x + GetWidth(70), y + GetHeight(35), GetWidth(50), GetHeight(65)), string.Empty, buttonStyle);
		}
	}

	/// <summary>
	/// Shows the large handheld activity indicator and then ends after a zero-second wait; it does
	/// not stop the indicator itself.
	/// </summary>
	public virtual IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}

	/// <summary>
	/// Invoked 0.3 s after the play button is pressed or the quit dialog first opens, and forwards
	/// the call to the shared ads_code instance.
	/// </summary>
	public virtual void show_ad()
	{
		ads_code.instance.AdMob_Unity_Heyzap();
	}

	public virtual void showAboutWindow()
	{
		// Draws the help image across the full reference area; its back button returns to the main
		// buttons.
		GUI.DrawTexture(aboutCPos, aboutUs);
		if (GUI.Button(backPos, string.Empty, backStyle))
		{
			helpdialog = false;
		}
	}
}
