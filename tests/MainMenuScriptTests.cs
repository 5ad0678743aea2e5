/*
 * Tests MainMenuScript against the stub engine by running frames the way the engine would. Every
 * engine class used here is static, so the constructor resets the screen size, the quit and level
 * flags, controleboolean and the two saved settings before each test. Frame points Console.Out at
 * a buffer, so its result is only the lines that one Update and OnGUI pair printed. Most tests
 * call Start before their first Frame, then assert on those printed lines or on what they left in
 * PlayerPrefs, AudioListener and Application.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives MainMenuScript as the engine does: a new menu, Start, then each frame Update and OnGUI with
/// that frame's key release or click, and reads what the engine was asked.
/// </summary>
public class MainMenuScriptTests
{
	/// <summary>
	/// At the default 800 by 480 screen, both sound buttons are drawn at this rect, so tests tell
	/// them apart by the texture name that follows.
	/// </summary>
	private const string SoundButton = "GUI.Button (680, 72, 80, 80) ";
	private readonly MainMenuScript menu = new MainMenuScript();

	/// <summary>
	/// xUnit makes a new instance for every test, so this runs before each one. The MonoBehaviour
	/// base constructor has already filled the null GUIStyle fields, so SoundOn.normal and
	/// SoundOff.normal exist below.
	/// </summary>
	public MainMenuScriptTests()
	{
		Screen.width = 800;
		Screen.height = 480;
		Application.quitAsked = false;
		Application.levelAsked = null;
		// With this false, Start keeps the saved settings, as LaterStartChangesNoSetting shows.
		// The first-start tests set it true to make Start reset them and clear it.
		MainMenuScript.controleboolean = false;
		PlayerPrefs.SetString("music", "On");
		PlayerPrefs.SetString("Steering", "Button");
		// The sound buttons get their art from the scene.
		menu.SoundOn.normal.background = new Texture2D("SoundOn");
		menu.SoundOff.normal.background = new Texture2D("SoundOff");
	}

	/// <summary>
	/// The finally restores the console even when Update or OnGUI throws, so later output is not
	/// lost in the buffer.
	/// </summary>
	private string Frame(KeyCode? key = null, (float x, float y)? click = null)
	{
		TextWriter before = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			// Both inputs are set on every call, null included, so a key or click from an earlier
			// frame never carries over.
			Input.releasedKey = key;
			Input.click = click;
			menu.Update();
			menu.OnGUI();
			return output.ToString();
		} finally {
			Console.SetOut(before);
		}
	}

	[Fact]
	public void FirstStartResetsTimeSteeringAndUnknownMusicAndLoadsTheMenu()
	{
		Time.timeScale = 0;
		AudioListener.volume = 0;
		MainMenuScript.controleboolean = true;
		PlayerPrefs.SetString("Steering", "Tilt");
		// "ON" is neither "On" nor "off", so the first Start treats it as unknown and writes "On".
		PlayerPrefs.SetString("music", "ON");
		menu.Start();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Button", PlayerPrefs.GetString("Steering"));
		Assert.Equal("On", PlayerPrefs.GetString("music"));
		Assert.Equal(1, AudioListener.volume);
		Assert.False(MainMenuScript.controleboolean);
		string frame = Frame();
		Assert.Contains("GUI.DrawTexture (0, 0, 800, 480) MainMenu/bg", frame);
		Assert.Contains("GUI.Button (550, 360, 210, 70) MainMenu/Play", frame);
	}

	[Fact]
	public void FirstStartKeepsMusicOffAndMutes()
	{
		AudioListener.volume = 1;
		MainMenuScript.controleboolean = true;
		PlayerPrefs.SetString("Steering", "Tilt");
		PlayerPrefs.SetString("music", "off");
		menu.Start();
		Assert.Equal("Button", PlayerPrefs.GetString("Steering"));
		Assert.Equal("off", PlayerPrefs.GetString("music"));
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void LaterStartChangesNoSetting()
	{
		PlayerPrefs.SetString("Steering", "Tilt");
		PlayerPrefs.SetString("music", "ON");
		menu.Start();
		Assert.Equal("Tilt", PlayerPrefs.GetString("Steering"));
		Assert.Equal("ON", PlayerPrefs.GetString("music"));
	}

	[Fact]
	public void LayoutScalesEachAxisAndDropsTheFraction()
	{
		Screen.width = 1280;
		Screen.height = 720;
		// Each axis scales by its own ratio: 550 * 1280 / 800 = 880 and 360 * 720 / 480 = 540. A 1
		// becomes 1.6 and is cut to 1, not rounded.
		Assert.Equal(880, menu.GetWidth(550));
		Assert.Equal(540, menu.GetHeight(360));
		Assert.Equal(1, menu.GetWidth(1));
		Assert.Equal(1, menu.GetHeight(1));
	}

	[Fact]
	public void MainMenuShowsItsButtonsAndTheSoundButtonOfTheSavedMusic()
	{
		menu.Start();
		Assert.Equal(new[] {
			"GUI.DrawTexture (0, 0, 800, 480) MainMenu/bg",
			"GUI.Button (576, 72, 80, 80) MainMenu/settings",
			"GUI.Button (550, 360, 210, 70) MainMenu/Play",
			"GUI.Button (40, 280, 180, 60) MainMenu/Share",
			"GUI.Button (40, 360, 180, 60) MainMenu/more",
			SoundButton + "SoundOn",
		}, Frame().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
		PlayerPrefs.SetString("music", "off");
		string frame = Frame();
		Assert.Contains(SoundButton + "SoundOff", frame);
		Assert.DoesNotContain("SoundOn", frame);
	}

	[Fact]
	public void PlayStartsTheActivityIndicatorAndLoadsTheLevelSelector()
	{
		menu.Start();
		// The point (600, 380) is inside Play's rect (550, 360, 210, 70), since 550 <= 600 < 760
		// and 360 <= 380 < 430.
		string frame = Frame(click: (600, 380));
		Assert.Contains("Handheld.SetActivityIndicatorStyle Large" + Environment.NewLine + "Handheld.StartActivityIndicator" + Environment.NewLine + "Application.LoadLevel LevelSelector", frame);
		Assert.Equal("LevelSelector", Application.levelAsked);
	}

	[Fact]
	public void ShareAndMoreOpenTheStoreAndDeveloperPages()
	{
		menu.Start();
		Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=com.example.trafficjam", Frame(click: (100, 300)));
		Assert.Contains("Application.OpenURL https://play.google.com/store/apps/developer?id=Example+Developer", Frame(click: (100, 380)));
	}

	[Fact]
	public void SoundButtonTurnsMusicOffAndSavesIt()
	{
		menu.Start();
		Frame(click: (700, 100));
		Assert.Equal("off", PlayerPrefs.GetString("music"));
		Assert.Equal(0, AudioListener.volume);
		// Reading the file checks that the toggle called PlayerPrefs.Save and did not just set the
		// value.
		Assert.Contains("\"music\":\"off\"", File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json")));
	}

	[Fact]
	public void OneClickTogglesSoundOnceThoughBothButtonsAreDrawn()
	{
		PlayerPrefs.SetString("music", "off");
		menu.Start();
		// The clicked SoundOff button turns the music on. The SoundOn button is then drawn at the
		// same rect in the same OnGUI, but GUI.Button has already cleared Input.click, so the
		// music is toggled only once.
		string frame = Frame(click: (700, 100));
		Assert.Contains(SoundButton + "SoundOff clicked", frame);
		Assert.Contains(SoundButton + "SoundOn" + Environment.NewLine, frame);
		Assert.Equal("On", PlayerPrefs.GetString("music"));
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void SettingsShowAndSaveTheSteeringChoiceAndGoBack()
	{
		menu.Start();
		// The point (600, 100) is inside the settings button at (576, 72, 80, 80).
		Frame(click: (600, 100));
		string frame = Frame();
		Assert.Contains("GUI.DrawTexture (0, 0, 800, 480) MainMenu/sitting bg", frame);
		Assert.Contains("MainMenu/Steering_OFF", frame);
		Assert.Contains("MainMenu/Title_OFF", frame);
		Assert.Contains("MainMenu/Arrow_ON", frame);
		Frame(click: (350, 250));
		Assert.Equal("Tilt", PlayerPrefs.GetString("Steering"));
		Assert.Contains("MainMenu/Title_ON", Frame(click: (100, 250)));
		Assert.Equal("Steer", PlayerPrefs.GetString("Steering"));
		Assert.Contains("MainMenu/Steering_ON", Frame(click: (600, 250)));
		Assert.Equal("Button", PlayerPrefs.GetString("Steering"));
		Frame(click: (50, 400));
		Assert.Contains("MainMenu/bg", Frame());
	}

	[Fact]
	public void SettingsWithAnUnknownSteeringShowOnlyTheBackButton()
	{
		// Saved values are case-sensitive, so "button" matches none of the three steering choices.
		PlayerPrefs.SetString("Steering", "button");
		menu.Start();
		Frame(click: (600, 100));
		Assert.Equal(new[] {
			"GUI.DrawTexture (0, 0, 800, 480) MainMenu/sitting bg",
			"GUI.Button (32, 384, 160, 60) back",
		}, Frame().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}

	[Fact]
	public void BackKeyTogglesTheQuitPromptWhoseButtonsQuitOrClose()
	{
		menu.Start();
		Assert.Contains("MainMenu/WantExit", Frame(KeyCode.Escape));
		Assert.Contains("MainMenu/bg", Frame(KeyCode.Escape));
		Frame(KeyCode.Escape);
		// The point (500, 260) closes the prompt, and (250, 260) quits. After the quit the menu
		// still draws, because Application.Quit only sets a flag.
		Frame(click: (500, 260));
		Assert.Contains("MainMenu/bg", Frame());
		Assert.False(Application.quitAsked);
		Frame(KeyCode.Escape);
		Assert.Contains("Application.Quit", Frame(click: (250, 260)));
		Assert.True(Application.quitAsked);
		Assert.Contains("MainMenu/bg", Frame());
	}

	[Fact]
	public void BackKeyInSettingsShowsThePromptOnlyAfterLeavingThem()
	{
		menu.Start();
		Frame(click: (600, 100));
		// An Escape release in settings leaves that page on screen. The quit prompt only shows
		// after the back button returns to the main menu.
		Assert.Contains("MainMenu/sitting bg", Frame(KeyCode.Escape));
		Frame(click: (50, 400));
		Assert.Contains("MainMenu/WantExit", Frame());
	}
}
