/*
 * Draws the game's main menu with Unity's immediate-mode GUI and switches among three screens: the
 * main menu, a steering-settings screen and a quit confirmation. Start loads the button textures
 * from Resources into the styles and works out the main-menu rectangles from an 800x480 design
 * layout. Update flips the quit flag on Escape, and each OnGUI call draws exactly one screen, with
 * settings taking priority over quit. The steering choice and the music state persist in
 * PlayerPrefs under "Steering" and "music". A static flag, set by the static constructor, lets the
 * first Start in a process apply defaults before any menu is drawn.
 */
using System.Collections;
using System;
using System.Collections.Generic;

[Serializable]
public class MainMenuScript : UnityEngine.MonoBehaviour
{
	private UnityEngine.Texture2D backgroundScreen1;
	private UnityEngine.Texture2D settingsMenubg;
	private UnityEngine.Texture2D Quitbg;
	/// <summary>
	/// Start overwrites the normal, hover and active backgrounds of most of these styles; SoundOn,
	/// SoundOff, Quittaxture and TryMetaxture are never touched by it, so their look comes only
	/// from whatever was assigned to them.
	/// </summary>
	public UnityEngine.GUIStyle playStyle;
	public UnityEngine.GUIStyle rateStyle;
	public UnityEngine.GUIStyle moreStyle;
	public UnityEngine.GUIStyle SoundOn;
	public UnityEngine.GUIStyle SoundOff;
	public UnityEngine.GUIStyle settingbtn;
	public UnityEngine.GUIStyle steeringtexture;
	public UnityEngine.GUIStyle tiltTEXTURE;
	public UnityEngine.GUIStyle tiltTEXTUREselected;
	public UnityEngine.GUIStyle steeringtextureselcted;
	public UnityEngine.GUIStyle backtaxture;
	public UnityEngine.GUIStyle Quittaxture;
	public UnityEngine.GUIStyle TryMetaxture;
	public UnityEngine.GUIStyle ButtonSteer;
	public UnityEngine.GUIStyle ButtonSteerDis;
	/// <summary>
	/// Pixel rectangles computed once in Start from the screen size at that moment; nothing else in
	/// the class recomputes them.
	/// </summary>
	private UnityEngine.Rect backgroundScreenPos1;
	private UnityEngine.Rect playPos;
	private UnityEngine.Rect ratePos;
	private UnityEngine.Rect morePos;
	/// <summary>
	/// True while the steering-settings screen is shown; the settings button in showGUI sets it and
	/// the back button in showcontrole clears it.
	/// </summary>
	private bool iscontrole;
	/// <summary>
	/// Holds a boxed bool that is read through RuntimeServices.ToBool; true means OnGUI draws the
	/// quit confirmation instead of the main menu.
	/// </summary>
	private object isQuit;
	public MainMenuScript() : base()
	{
	}
	
	/// <summary>
	/// Not serialized with the component; the static constructor sets it true and the first Start
	/// clears it, so the defaults block runs once per loaded type rather than once per scene load.
	/// </summary>
	[System.NonSerialized]
	public static bool controleboolean;
	public virtual void Start()
	{
		// Resets the time scale to normal speed, whatever value was left set before this scene.
		UnityEngine.Time.timeScale = 1f;
		// First Start in a process always forces steering to "Button", overwriting any saved
		// choice; music is set only when the stored value is neither "On" nor "off".
		// A saved "off" mutes the listener.
		if (MainMenuScript.controleboolean) {
			UnityEngine.PlayerPrefs.SetString("Steering", "Button");
			UnityEngine.PlayerPrefs.Save();
			// GetString returns an empty string for a missing key, so on a fresh install "music"
			// becomes "On" with full volume; the comparison is case-sensitive, so a value such as
			// "ON" would also be reset to "On".
			if (UnityEngine.PlayerPrefs.GetString("music") != "On" && UnityEngine.PlayerPrefs.GetString("music") != "off") {
				UnityEngine.PlayerPrefs.SetString("music", "On");
				UnityEngine.PlayerPrefs.Save();
				UnityEngine.AudioListener.volume = 1f;
			} else if (UnityEngine.PlayerPrefs.GetString("music") == "off") {
				UnityEngine.AudioListener.volume = 0f;
			}
			MainMenuScript.controleboolean = false;
		}
		// Each style gets the same texture for normal, hover and active, so a button does not
		// change its look when it is hovered or pressed.
		this.backgroundScreen1 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/bg");
		this.settingsMenubg = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/sitting bg");
		this.Quitbg = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/WantExit");
		this.steeringtexture.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Steering_OFF");
		this.steeringtexture.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Steering_OFF");
		this.steeringtexture.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Steering_OFF");
		this.steeringtextureselcted.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Steering_ON");
		this.steeringtextureselcted.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Steering_ON");
		this.steeringtextureselcted.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Steering_ON");
		this.backtaxture.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("back");
		this.backtaxture.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("back");
		this.backtaxture.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("back");
		this.tiltTEXTURE.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Title_OFF");
		this.tiltTEXTURE.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Title_OFF");
		this.tiltTEXTURE.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Title_OFF");
		this.tiltTEXTUREselected.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Title_ON");
		this.tiltTEXTUREselected.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Title_ON");
		this.tiltTEXTUREselected.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Title_ON");
		this.ButtonSteer.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Arrow_ON");
		this.ButtonSteer.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Arrow_ON");
		this.ButtonSteer.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Arrow_ON");
		this.ButtonSteerDis.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Arrow_OFF");
		this.ButtonSteerDis.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Arrow_OFF");
		this.ButtonSteerDis.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Arrow_OFF");
		this.settingbtn.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/settings");
		this.settingbtn.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/settings");
		this.settingbtn.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/settings");
		this.playStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Play");
		this.playStyle.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Play");
		this.playStyle.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Play");
		this.rateStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Share");
		this.rateStyle.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Share");
		this.rateStyle.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Share");
		this.moreStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/more");
		this.moreStyle.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/more");
		this.moreStyle.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/more");
		// Example on a 1600x960 screen: the background covers 1600x960, and playPos becomes x
		// 1100, y 720, width 420 and height 140.
		this.backgroundScreenPos1 = new UnityEngine.Rect(0, 0, this.GetWidth(800), this.GetHeight(480));
		this.playPos = new UnityEngine.Rect(this.GetWidth(550), this.GetHeight(360), this.GetWidth(210), this.GetHeight(70));
		this.ratePos = new UnityEngine.Rect(this.GetWidth(40), this.GetHeight(280), this.GetWidth(180), this.GetHeight(60));
		this.morePos = new UnityEngine.Rect(this.GetWidth(40), this.GetHeight(360), this.GetWidth(180), this.GetHeight(60));
		// Starting with false makes the main menu, not the quit dialog, the first screen drawn.
		this.isQuit = false;
	}
	
	/// <summary>
	/// Checking key-up means one Escape press toggles the flag once; the first branch sets the flag
	/// true, so the else branch cannot undo it in the same frame.
	/// </summary>
	public virtual void Update()
	{
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape) && !Boo.Lang.Runtime.RuntimeServices.ToBool(this.isQuit)) {
			this.isQuit = true;
		} else {
			if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape) && Boo.Lang.Runtime.RuntimeServices.ToBool(this.isQuit)) {
				this.isQuit = false;
			}
		}
	}
	
	/// <summary>
	/// Because settings are checked first, pressing Escape on the settings screen sets isQuit
	/// without showing the dialog; the quit confirmation appears only after the back button returns
	/// from settings.
	/// </summary>
	public virtual void OnGUI()
	{
		if (this.iscontrole) {
			this.showcontrole();
		} else {
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(this.isQuit)) {
				this.Quit();
			} else {
				this.showGUI();
			}
		}
	}
	
	/// <summary>
	/// Positions here are fractions of Screen.width and Screen.height rather than
	/// GetWidth/GetHeight values; the left button exits the application and the right one dismisses
	/// the dialog.
	/// </summary>
	public virtual void Quit()
	{
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, this.GetWidth(800), this.GetHeight(480)), this.Quitbg);
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.25f, UnityEngine.Screen.height * 0.5f, UnityEngine.Screen.width * 0.15f, UnityEngine.Screen.height * 0.15f), string.Empty, this.Quittaxture)) {
			this.isQuit = false;
			UnityEngine.Application.Quit();
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.55f, UnityEngine.Screen.height * 0.5f, UnityEngine.Screen.width * 0.15f, UnityEngine.Screen.height * 0.15f), string.Empty, this.TryMetaxture)) {
			this.isQuit = false;
		}
	}
	
	/// <summary>
	/// Three option buttons sit at 5%, 35% and 65% of the screen width, and the stored choice is
	/// drawn with its "ON" style while the other two use "OFF" styles; if "Steering" holds any
	/// other value, only the background and the back button are drawn.
	/// </summary>
	public virtual void showcontrole()
	{
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, this.GetWidth(800), this.GetHeight(480)), this.settingsMenubg);
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.04f, UnityEngine.Screen.height * 0.8f, UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.125f), string.Empty, this.backtaxture)) {
			this.iscontrole = false;
		}
		// Each click writes and saves the choice immediately, and the next OnGUI call reads the
		// new value, so the highlight moves on the following frame; clicking the option that is
		// already selected rewrites the same value.
		if (UnityEngine.PlayerPrefs.GetString("Steering") == "Steer") {
			UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width * 0.05f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.25f, UnityEngine.Screen.height * 0.3f), string.Empty);
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.05f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.25f, UnityEngine.Screen.height * 0.3f), string.Empty, this.steeringtextureselcted)) {
				UnityEngine.PlayerPrefs.SetString("Steering", "Steer");
				UnityEngine.PlayerPrefs.Save();
			}
			UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width * 0.35f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.25f, UnityEngine.Screen.height * 0.3f), string.Empty);
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.35f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.25f, UnityEngine.Screen.height * 0.3f), string.Empty, this.tiltTEXTURE)) {
				UnityEngine.PlayerPrefs.SetString("Steering", "Tilt");
				UnityEngine.PlayerPrefs.Save();
			}
			UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width * 0.65f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.25f, UnityEngine.Screen.height * 0.3f), string.Empty);
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.65f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.25f, UnityEngine.Screen.height * 0.3f), string.Empty, this.ButtonSteerDis)) {
				UnityEngine.PlayerPrefs.SetString("Steering", "Button");
				UnityEngine.PlayerPrefs.Save();
			}
		} else {
			// In the Tilt and Button states, only the middle option has a box drawn behind it,
			// whereas the Steer state draws a box behind all three.
			if (UnityEngine.PlayerPrefs.GetString("Steering") == "Tilt") {
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.05f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.25f, UnityEngine.Screen.height * 0.3f), string.Empty, this.steeringtexture)) {
					UnityEngine.PlayerPrefs.SetString("Steering", "Steer");
					UnityEngine.PlayerPrefs.Save();
				}
				UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width * 0.35f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.25f, UnityEngine.Screen.height * 0.3f), string.Empty);
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.35f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.25f, UnityEngine.Screen.height * 0.3f), string.Empty, this.tiltTEXTUREselected)) {
					UnityEngine.PlayerPrefs.SetString("Steering", "Tilt");
					UnityEngine.PlayerPrefs.Save();
				}
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.65f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.25f, UnityEngine.Screen.height * 0.3f), string.Empty, this.ButtonSteerDis)) {
					UnityEngine.PlayerPrefs.SetString("Steering", "Button");
					UnityEngine.PlayerPrefs.Save();
				}
			} else {
				if (UnityEngine.PlayerPrefs.GetString("Steering") == "Button") {
					if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.05f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.25f, UnityEngine.Screen.height * 0.3f), string.Empty, this.steeringtexture)) {
						UnityEngine.PlayerPrefs.SetString("Steering", "Steer");
						UnityEngine.PlayerPrefs.Save();
					}
					UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width * 0.35f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.25f, UnityEngine.Screen.height * 0.3f), string.Empty);
					if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.35f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.25f, UnityEngine.Screen.height * 0.3f), string.Empty, this.tiltTEXTURE)) {
						UnityEngine.PlayerPrefs.SetString("Steering", "Tilt");
						UnityEngine.PlayerPrefs.Save();
					}
					if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.65f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.25f, UnityEngine.Screen.height * 0.3f), string.Empty, this.ButtonSteer)) {
						UnityEngine.PlayerPrefs.SetString("Steering", "Button");
						UnityEngine.PlayerPrefs.Save();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// The settings and sound buttons use Screen.width for both their width and height, so they
	/// stay square on any aspect ratio.
	/// </summary>
	public virtual void showGUI()
	{
		UnityEngine.GUI.DrawTexture(this.backgroundScreenPos1, this.backgroundScreen1);
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.72f, UnityEngine.Screen.height * 0.15f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.width * 0.1f), string.Empty, this.settingbtn)) {
			this.iscontrole = true;
		}
		if (UnityEngine.GUI.Button(this.playPos, string.Empty, this.playStyle)) {
			// StartCoroutine runs Load synchronously up to its first yield, so the activity
			// indicator is already started before LoadLevel begins loading the next scene.
			this.StartCoroutine(this.Load());
			UnityEngine.Application.LoadLevel("LevelSelector");
		}
		// Both links open in an external handler through Application.OpenURL; the menu itself
		// stays in this scene.
		if (UnityEngine.GUI.Button(this.ratePos, string.Empty, this.rateStyle)) {
			UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.trafficjam");
		}
		if (UnityEngine.GUI.Button(this.morePos, string.Empty, this.moreStyle)) {
			UnityEngine.Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
		}
		// Only a stored value of exactly "off" or "On" draws a sound button; any other value draws
		// none, which is why Start normalizes the key on the first run.
		if (UnityEngine.PlayerPrefs.GetString("music") == "off") {
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.85f, UnityEngine.Screen.height * 0.15f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.width * 0.1f), string.Empty, this.SoundOff)) {
				UnityEngine.PlayerPrefs.SetString("music", "On");
				UnityEngine.PlayerPrefs.Save();
				UnityEngine.AudioListener.volume = 1f;
			}
		}
		if (UnityEngine.PlayerPrefs.GetString("music") == "On") {
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.85f, UnityEngine.Screen.height * 0.15f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.width * 0.1f), string.Empty, this.SoundOn)) {
				UnityEngine.PlayerPrefs.SetString("music", "off");
				UnityEngine.PlayerPrefs.Save();
				UnityEngine.AudioListener.volume = 0f;
			}
		}
	}
	
	/// <summary>
	/// Converts a y value from the 480-pixel-high design layout to screen pixels by turning it into
	/// a percentage and scaling it. Example: GetHeight(360) gives 75%, which is 540 on a
	/// 720-pixel-high screen.
	/// </summary>
	public virtual int GetHeight(float value)
	{
		float h = value * 100 / 480;
		return UnityScript.Lang.UnityBuiltins.parseInt(UnityEngine.Screen.height * h / 100);
	}
	
	/// <summary>
	/// Same scaling as GetHeight but against an 800-pixel design width; GetWidth(800) therefore
	/// returns the full Screen.width.
	/// </summary>
	public virtual int GetWidth(float value)
	{
		float h = value * 100 / 800;
		return UnityScript.Lang.UnityBuiltins.parseInt(UnityEngine.Screen.width * h / 100);
	}
	
	/// <summary>
	/// Shows the large Android activity indicator and then yields a zero-second wait, so the
	/// coroutine finishes on a later frame.
	/// </summary>
	public virtual System.Collections.IEnumerator Load()
	{
		UnityEngine.Handheld.SetActivityIndicatorStyle(UnityEngine.AndroidActivityIndicatorStyle.Large);
		UnityEngine.Handheld.StartActivityIndicator();
		yield return new UnityEngine.WaitForSeconds(0f);
	}
	
	public virtual void Main()
	{
	}
	
	/// <summary>
	/// Runs once before the type is first used and arms the flag that makes the first Start apply
	/// the steering and music defaults.
	/// </summary>
	static MainMenuScript()
	{
		MainMenuScript.controleboolean = true;
	}
}
