/*
 * Drives GameMaster loads and the toolbar through the Player's own commands. Each test starts the
 * game or a module by build index, clicks toolbar or page objects, and waits game time. It then
 * checks SceneDetails, the loaded scenes, the black cover and the toolbar toggle states. After
 * each load the tests wait 1.5 seconds, as StartAt does, before checking, so the fade and scene
 * swap have run their course.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LoadingAndToolbarTests : GameTest
{
	const string Pages = "Assets/Scenes/WHO/CB/Lessons_1-5-Pages/";

	/// <summary>
	/// Sends a click and, only when wait is positive, a wait command after it. It returns the
	/// click's reply, so a test can assert on a "cannot be pressed" answer. The default of 0 adds
	/// no wait.
	/// </summary>
	static string Click(string path, float wait = 0)
	{
		string result = Do("click " + path);
		if (wait > 0)
			Do("wait " + wait);
		return result;
	}

	/// <summary>
	/// Looked up by path on every read, so it finds the SoundManager that exists at that moment.
	/// </summary>
	static AudioSource Effects
	{
		get { return Get<AudioSource>("SoundManager/Effects"); }
	}

	[Fact]
	public void ALoadFadesOverTheOldModuleClosesPopUpsAndIgnoresALoadMeanwhile()
	{
		StartGame();
		Click("Toolbar/WordSearch");
		Assert.True(Get("WordSearchWindow").activeSelf);

		// Begin is clicked and 0.3 seconds of game time run before GameMaster is asked for build
		// index 9.
		Click("Begin", 0.3f);
		Kit.Master.LoadSceneById(9);
		// Checked before any frame runs after the request: the load is already marked unfinished
		// and the black cover is over half opaque.
		Assert.False(SceneDetails.loadingPageComplete);
		Assert.True(Get<Image>("BlackCover").color.a > 0.5f);
		Do("wait 1.5");

		// Scene index 1 must hold the menu, and SceneDetails.LoadedModulePath must match it. The
		// cover is fully clear again and the word search window is closed with its toggle off.
		Assert.Equal(2, SceneManager.sceneCount);
		Assert.Equal("Assets/Scenes/WHO/Menu.unity", SceneManager.GetSceneAt(1).path);
		Assert.Equal(SceneDetails.LoadedModulePath, SceneManager.GetSceneAt(1).path);
		Assert.Equal(0f, Get<Image>("BlackCover").color.a);
		Assert.False(Get("WordSearchWindow").activeSelf);
		Assert.False(Toggled(UIButton.WordSearch));
		Assert.True(SceneDetails.loadingPageComplete);

		// A load from the menu must also hand SceneDetails the new scene's PageManager, compared
		// by reference.
		Click("CB_Lessons_1-5", 1.5f);
		Assert.Equal("Assets/Scenes/WHO/CB/Lessons_1-5.unity", SceneDetails.LoadedModulePath);
		Assert.Same(SceneDetails.pageManager, Object.FindFirstObjectByType<PageManager>());
	}

	[Fact]
	public void ResetReloadsTheModuleInItsFirstState()
	{
		StartAt(4);
		// A clicked word hides. After Reset and 1.5 seconds it shows again, and the sentence is
		// empty, so the module really reloaded.
		Click("Sentence1/Words/Word2");
		Assert.False(Get("Sentence1/Words/Word2").activeSelf);

		Click("Toolbar/Reset", 1.5f);
		Assert.Equal(Pages + "Lesson1.unity", SceneDetails.LoadedModulePath);
		Assert.True(Get("Sentence1/Words/Word2").activeSelf);
		Assert.Equal("", Text("Sentence1/Sentence"));
		Assert.False(Toggled(UIButton.Reset));
	}

	[Fact]
	public void NextPreviousUpAndTheOtherBookLoadWhereTheToolbarLetsThem()
	{
		StartAt(8);
		// At build index 8 Next takes no press, while Previous loads Lesson4 of the same pages
		// folder.
		Assert.False(EventSystem.CanPress(Get("Next")));
		Click("Previous", 1.5f);
		Assert.Equal(Pages + "Lesson4.unity", SceneDetails.LoadedModulePath);

		Click("Up", 1.5f);
		Assert.Equal("Assets/Scenes/WHO/CB/Lessons_1-5.unity", SceneDetails.LoadedModulePath);
		// On the lessons overview Next is on and Previous off. OtherBook switches the CB overview
		// to its WB twin and back, and then Next reaches the next CB overview.
		Assert.True(IsOn(UIButton.Next));
		Assert.False(IsOn(UIButton.Previous));
		Click("NavigationBar/OtherBook", 1.5f);
		Assert.Equal("Assets/Scenes/WHO/WB/Lessons_1-5.unity", SceneDetails.LoadedModulePath);
		Click("NavigationBar/OtherBook", 1.5f);
		Click("Next", 1.5f);
		Assert.Equal("Assets/Scenes/WHO/CB/Lessons_6-10.unity", SceneDetails.LoadedModulePath);

		// In Lesson9 only Previous is on, and the scene it leads to has the navigation bar hidden.
		Click("Content/Lesson9", 1.5f);
		Assert.True(IsOn(UIButton.Previous));
		Assert.False(IsOn(UIButton.Next));
		Click("Previous", 1.5f);
		Assert.False(Get("NavigationBar").activeSelf);

		// After a GameMaster load of index 13 the bar is shown again, and two Up presses from
		// there end on the menu.
		Kit.Master.LoadSceneById(13);
		Do("wait 1.5");
		Assert.True(Get("NavigationBar").activeSelf);
		Click("Up", 1.5f);
		Click("Up", 1.5f);
		Assert.Equal("Assets/Scenes/WHO/Menu.unity", SceneDetails.LoadedModulePath);
	}

	[Fact]
	public void CheckAndShowAllCheckTheAnswersAndBringThemBack()
	{
		StartAt(4);
		// With no words placed, Check takes no press. SwitchButtonState still turns the button on
		// and off directly.
		Assert.Equal("Toolbar/Check cannot be pressed", Click("Toolbar/Check"));
		Assert.False(Toggled(UIButton.Check));
		Kit.Master.SwitchButtonState(UIButton.Check);
		Assert.True(IsOn(UIButton.Check));
		Kit.Master.SwitchButtonState(UIButton.Check);
		Assert.False(IsOn(UIButton.Check));

		// The word order 2, 1, 3, 0, 4 is the one this test treats as right, so Check shows
		// CheckCorrect and plays the Correct clip.
		foreach (int word in new[] { 2, 1, 3, 0, 4 })
			Click("Sentence1/Words/Word" + word);
		Click("Toolbar/Check");
		Assert.Equal("CheckCorrect", Get<RawImage>("Sentence1/Check").texture.name);
		Assert.True(Effects.isPlaying);
		Assert.Equal("Correct", Effects.clip.name);

		// The first ShowAll fills Sentence2 and switches Check off. The second empties Sentence2
		// but keeps the Player's own Sentence1, and turns Check back on and toggled.
		Click("Toolbar/ShowAll");
		Assert.Equal("I have a cat and a dog.", Text("Sentence2/Sentence"));
		Assert.False(IsOn(UIButton.Check));
		Click("Toolbar/ShowAll");
		Assert.Equal("", Text("Sentence2/Sentence"));
		Assert.Equal("Do you like cats?", Text("Sentence1/Sentence"));
		Assert.True(IsOn(UIButton.Check) && Toggled(UIButton.Check));

		// Checking again turns Sentence1's mark to CheckBlue. Sentence2 built from words 0 to 7 in
		// order is judged wrong and plays the Wrong clip.
		Click("Toolbar/Check");
		Assert.Equal("CheckBlue", Get<RawImage>("Sentence1/Check").texture.name);
		for (int word = 0; word < 8; word++)
			Click("Sentence2/Words/Word" + word);
		Click("Toolbar/Check");
		Assert.Equal("CheckWrong", Get<RawImage>("Sentence2/Check").texture.name);
		Assert.Equal("Wrong", Effects.clip.name);
	}

	[Fact]
	public void PauseHoldsTheModuleAudioAndColouringAndIsOfferedOnlyWithASAMaster()
	{
		StartGame();
		// PlayPause takes no press on the menu or at build index 11. It is pressed only in
		// Lesson6, while the story speech plays.
		Assert.Equal("PlayPause cannot be pressed", Click("PlayPause"));
		Kit.Master.LoadSceneById(11);
		Do("wait 1.5");
		Assert.Equal("PlayPause cannot be pressed", Click("PlayPause"));

		Click("Up", 1.5f);
		Click("Lesson6", 1.5f);
		ColoredTextMaker story = Get<ColoredTextMaker>("Story");
		// After 0.7 seconds of speech the first coloured string shows. After the pause and 1.5
		// more seconds it still shows, so the colouring halted together with the audio.
		Click("Speaker", 0.7f);
		Click("PlayPause");
		Assert.False(Get<AudioSource>("SpeechAudio").isPlaying);
		Assert.Equal("Paused", Get<Image>("PlayPause/Icon").sprite.name);
		Do("wait 1.5");
		Assert.Equal(story.coloredTextStrings[0], story.coloredTMP.text);
	}

	[Fact]
	public void TheVideoButtonShowsTheAVSocketUntilTheNextLoad()
	{
		StartAt(10);
		// The AV socket opened by ShowVideo is hidden again by the load that Up starts.
		Click("ShowVideo");
		Assert.True(Get("AVSocket").activeSelf);
		Click("Up", 1.5f);
		Assert.False(Get("AVSocket").activeSelf);
	}
}
