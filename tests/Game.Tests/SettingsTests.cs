/*
 * Tests SettingsManager on GameMaster. Each control writes its value to PlayerPrefs as soon as it
 * changes and applies it at once. Stored values are read on start and reach a later-loaded scene,
 * and RestoreDefaults writes every default back and resets the controls. The base constructor
 * empties PlayerPrefs, so the only stored values are the ones a test writes.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : GameTest
{
	/// <summary>
	/// Values that differ from the defaults, written before start. RestoreDefaults' test pairs each
	/// one with its default in this order.
	/// </summary>
	static readonly (string key, int value)[] saved =
	{
		("TapTap", 1), ("WhiteboardToolBarMinimized", 0), ("ScrollSpeed", 40), ("Volume", 50),
		("Pitch", 150), ("CursorSize", 60), ("CursorImageIndex", 2), ("MainMenuMusicIsOn", 0),
	};

	static SettingsManager Settings
	{
		// Fetched from GameMaster on every read, so it follows the current Kit.Master.
		get { return Kit.Master.GetComponent<SettingsManager>(); }
	}

	static void AllVolumesAre(float volume)
	{
		// Inactive objects are included, so sources on hidden panels count too. A Volume of 50
		// shows as 0.5 and 100 as 1.
		foreach (AudioSource source in UnityEngine.Object.FindObjectsByType<AudioSource>(FindObjectsInactive.Include, FindObjectsSortMode.None))
			Assert.Equal(volume, source.volume);
	}

	static string Sprite(string path)
	{
		return Get<Image>(path).sprite.name;
	}

	[Fact]
	public void TheSettingsButtonOpensThePanelAndCloseSlidesItOut()
	{
		StartGame();
		// After 0.7 seconds the panel rests at x -70 and the block panel has alpha 0.9. After
		// Close the canvas stays on for 0.3 seconds and is off by 0.7. The panel is then parked at
		// x 1790, the block is clear and Close takes no presses.
		Do("click Settings");
		GameLoop.Run(0.7f);
		Assert.True(Get<Canvas>("SettingsCanvas").enabled);
		Assert.Equal(-70, Get<RectTransform>("SettingsPanel").anchoredPosition.x, 1);
		Assert.Equal(0.9f, Get<Image>("BlockPanel").color.a, 2);

		Do("click Close");
		GameLoop.Run(0.3f);
		Assert.True(Get<Canvas>("SettingsCanvas").enabled);
		GameLoop.Run(0.4f);
		Assert.False(Get<Canvas>("SettingsCanvas").enabled);
		Assert.Equal(1790, Get<RectTransform>("SettingsPanel").anchoredPosition.x, 1);
		Assert.Equal(0f, Get<Image>("BlockPanel").color.a, 2);
		Assert.StartsWith("Close cannot be pressed", Do("click Close"));
	}

	[Fact]
	public void EachControlSavesItsChangeAtOnceAndAppliesIt()
	{
		StartAt(8);
		Do("click Settings");
		// The stored TapTap value is the inverse of isTapTap: Drag stores 1 with isTapTap false,
		// and TapTap stores 0 with isTapTap true.
		Do("click DragButton");
		Assert.Equal(1, PlayerPrefs.GetInt("TapTap", 0));
		Assert.False(Settings.isTapTap);
		Do("click TapTapButton");
		Assert.Equal(0, PlayerPrefs.GetInt("TapTap", 1));
		Assert.True(Settings.isTapTap);

		// Slider values are stored as they are. ScrollSpeed becomes the scroll sensitivity and
		// CursorSize the cursor's width, while Pitch 150 becomes pitch 1.5 at the next load.
		Do("slide ScrollSpeed 40");
		Assert.Equal(40, PlayerPrefs.GetInt("ScrollSpeed", 0));
		Assert.Equal(40, Get<ScrollRect>("ScrollView").scrollSensitivity);
		Do("slide Volume 50");
		Assert.Equal(50, PlayerPrefs.GetInt("Volume", 0));
		AllVolumesAre(0.5f);
		Do("slide Pitch 150");
		Assert.Equal(150, PlayerPrefs.GetInt("Pitch", 0));
		Do("slide CursorSize 60");
		Assert.Equal(60, PlayerPrefs.GetInt("CursorSize", 0));
		Assert.Equal(60, Get<RectTransform>("Cursor").sizeDelta.x);
		Do("click Cursor2");
		Assert.Equal(2, PlayerPrefs.GetInt("CursorImageIndex", 0));
		Assert.Equal("Cursor2", Sprite("Cursor"));
		// From the default, one click stores 0 and shows the Off sprite.
		Do("click MainMenuMusic");
		Assert.Equal(0, PlayerPrefs.GetInt("MainMenuMusicIsOn", 1));
		Assert.Equal("MainMenuMusicOff", Sprite("MainMenuMusic"));
	}

	[Fact]
	public void SavedValuesAreAppliedOnStartAndToALoadedScene()
	{
		// Written before StartGame, so start reads these values.
		foreach ((string key, int value) in saved)
			PlayerPrefs.SetInt(key, value);
		StartGame();
		Assert.False(Settings.isTapTap);
		// TapTap 1 means drag mode, shown by the orange DragButton. WhiteboardToolBarMinimized 0
		// opens the panel and turns the arrow 180 degrees.
		Assert.Equal(new Color(1f, 0.5f, 0f, 1f), Get<Image>("DragButton").color);
		Assert.Equal("WhiteboardToolbarMinimizedOff", Sprite("WhiteboardToolbarMinimized"));
		Assert.True(Get("WhiteboardPanel").activeSelf);
		Assert.Equal(180, Get("ToggleWhiteboardSocket/Arrow").transform.localEulerAngles.z);
		Assert.Equal(40, Get<Slider>("ScrollSpeed").value);
		Assert.Equal(50, Get<Slider>("Volume").value);
		Assert.Equal(150, Get<Slider>("Pitch").value);
		Assert.Equal(60, Get<Slider>("CursorSize").value);
		Assert.Equal("Cursor2", Sprite("Cursor"));
		Assert.Equal("MainMenuMusicOff", Sprite("MainMenuMusic"));
		AllVolumesAre(0.5f);

		// A scene loaded after start picks up volume 0.5, pitch 1.5 and scroll sensitivity 40.
		Kit.Master.LoadSceneById(8);
		GameLoop.Run(1.5f);
		Assert.Equal(0.5f, Get<AudioSource>("Order").volume);
		Assert.Equal(1.5f, Get<AudioSource>("Order").pitch);
		Assert.Equal(40, Get<ScrollRect>("ScrollView").scrollSensitivity);
	}

	[Fact]
	public void RestoreDefaultsSetsEveryValueAndControlBack()
	{
		foreach ((string key, int value) in saved)
			PlayerPrefs.SetInt(key, value);
		StartGame();
		Do("click Settings");
		Do("click RestoreDefaults");

		// The defaults in the order of saved are TapTap 0, minimized 1, scroll 20, volume 100,
		// pitch 100, cursor size 40, cursor image 4 and music 1. Reading with a fallback of -1
		// makes a missing key fail.
		int[] defaults = { 0, 1, 20, 100, 100, 40, 4, 1 };
		for (int i = 0; i < saved.Length; i++)
			Assert.Equal(defaults[i], PlayerPrefs.GetInt(saved[i].key, -1));
		Assert.True(Settings.isTapTap);
		Assert.Equal(new Color(1f, 0.5f, 0f, 1f), Get<Image>("TapTapButton").color);
		Assert.Equal(Color.white, Get<Image>("DragButton").color);
		Assert.Equal("WhiteboardToolbarMinimizedOn", Sprite("WhiteboardToolbarMinimized"));
		Assert.False(Get("WhiteboardPanel").activeSelf);
		Assert.Equal(20, Get<Slider>("ScrollSpeed").value);
		Assert.Equal(100, Get<Slider>("Volume").value);
		Assert.Equal(100, Get<Slider>("Pitch").value);
		Assert.Equal(40, Get<Slider>("CursorSize").value);
		Assert.Equal("Cursor4", Sprite("Cursor"));
		Assert.Equal("MainMenuMusicOn", Sprite("MainMenuMusic"));
		AllVolumesAre(1f);
		// A second restore keeps the whiteboard panel hidden rather than toggling it.
		Do("click RestoreDefaults");
		Assert.False(Get("WhiteboardPanel").activeSelf);
	}

	[Fact]
	public void SettingsChangeAndRestoreBeforeTheFirstModuleHasLoaded()
	{
		PlayerPrefs.SetInt("Volume", 50);
		SceneManager.SetBuildList(Scenes.BuildList);
		// Only scene 0 is loaded, with no module and a null moduleLogicArray. A change and a
		// restore must still work, and the restore brings volume 50 back to 1.
		SceneManager.LoadScene(0);
		Assert.Null(SceneDetails.moduleLogicArray);
		Settings.ChangeInIWBSettings(IWBSettings.DragAndDropisTapTap, 1);
		Assert.False(Settings.isTapTap);
		Settings.RestoreDefaultValues();
		AllVolumesAre(1f);
	}

	[Fact]
	public void CalibrateSceneSettingsSkipsTheDefaultValues()
	{
		StartAt(8);
		ScrollRect scroll = Get<ScrollRect>("ScrollView");
		AudioSource source = Get<AudioSource>("Order");
		// The scene's own sensitivity is 1, and the volume and pitch are set by hand. Moving
		// ScrollSpeed to 30 changes only the sensitivity. Moving it back to the default 20 leaves
		// the sensitivity at 30.
		Assert.Equal(1, scroll.scrollSensitivity);
		source.volume = 0.3f;
		source.pitch = 0.7f;

		Do("click Settings");
		Do("slide ScrollSpeed 30");
		Assert.Equal(30, scroll.scrollSensitivity);
		Assert.Equal(0.3f, source.volume);
		Assert.Equal(0.7f, source.pitch);
		Do("slide ScrollSpeed 20");
		Assert.Equal(30, scroll.scrollSensitivity);
	}

	[Fact]
	public void TheWhiteboardToolbarSettingTogglesThePanelOnlyInATaskAndWhenItDiffers()
	{
		StartGame();
		Do("click Settings");
		// On the menu, a click stores 0 but leaves the panel hidden, because no task is loaded.
		// The second click restores the stored value.
		Do("click WhiteboardToolbarMinimized");
		Assert.Equal(0, PlayerPrefs.GetInt("WhiteboardToolBarMinimized", 1));
		Assert.False(Get("WhiteboardPanel").activeSelf);
		Do("click WhiteboardToolbarMinimized");

		// In the task the Arrow opens the panel. Storing 0 then matches the open panel and changes
		// nothing. Storing 1 hides the panel and turns the arrow to 0, and storing 0 again shows
		// it with the arrow at 180.
		Kit.Master.LoadSceneById(4);
		GameLoop.Run(1.5f);
		Do("click Arrow");
		Assert.True(Get("WhiteboardPanel").activeSelf);
		Do("click WhiteboardToolbarMinimized");
		Assert.True(Get("WhiteboardPanel").activeSelf);
		Do("click WhiteboardToolbarMinimized");
		Assert.Equal(1, PlayerPrefs.GetInt("WhiteboardToolBarMinimized", 0));
		Assert.False(Get("WhiteboardPanel").activeSelf);
		Assert.Equal(0, Get("ToggleWhiteboardSocket/Arrow").transform.localEulerAngles.z);
		Do("click WhiteboardToolbarMinimized");
		Assert.True(Get("WhiteboardPanel").activeSelf);
		Assert.Equal(180, Get("ToggleWhiteboardSocket/Arrow").transform.localEulerAngles.z);
	}
}
