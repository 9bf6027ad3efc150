// The host's stand-in for the main scene file (build index 0): the GameMaster object with its
// components, the sounds, toolbar, transition, settings, cursor, whiteboard, word list and word search.
using System.Collections.Generic;
using TMPro;
using UI_Scripts;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Builds the main scene's objects in code and wires them together: first a sound manager whose
/// InteractionGroupInfo holds the shared sounds and button colours, then the GameMaster object,
/// whose components receive the AV socket, the fade transition, the word list and word search
/// windows, the toolbars, the settings panel and the whiteboard. Build does this wiring in a set
/// order because later steps read objects made by earlier ones: the word search takes the word
/// list's manager, and the pop-up list takes both windows and the AV socket. Each private helper
/// makes one kind of control or window and returns it, and every toolbar toggle shares the one
/// InteractionGroupInfo.
/// </summary>
public static class MainScene
{
	public static void Build()
	{
		// The sound manager gets two audio sources, one on itself and one on its Effects child,
		// and only the Effects one is handed to InteractionGroupInfo.
		GameObject soundManager = new GameObject("SoundManager");
		soundManager.AddComponent<AudioSource>();
		InteractionGroupInfo info = soundManager.AddComponent<InteractionGroupInfo>();
		info.audioSource = Kit.Obj("Effects", soundManager.transform).AddComponent<AudioSource>();
		// Sounds are added in order, so Correct sits at index 0 and Wrong at index 1 of the list.
		info.Sounds.Add(Kit.Clip("Correct", 1f));
		info.Sounds.Add(Kit.Clip("Wrong", 1f));
		info.normalButtonColor = Color.white;
		// Toggled buttons use orange (red 1, green 0.5, blue 0), the same colour later given to
		// the word search manager as Orange.
		info.toggledButtonColor = new Color(1f, 0.5f, 0f, 1f);
		info.disabledButtonColor = Color.gray;

		GameObject master = new GameObject("GameMaster");
		GameMaster gameMaster = master.AddComponent<GameMaster>();
		SettingsManager settings = master.AddComponent<SettingsManager>();
		WhiteBoardToolBarController whiteBoardToolBar = master.AddComponent<WhiteBoardToolBarController>();
		master.AddComponent<GameStarter>();
		// ButtonsSetUpController is fetched rather than added, as are the AV, pop-up and
		// whiteboard-interaction components further down, so each must already be on the
		// GameMaster object at this point; otherwise the reference is null and the first field
		// access on it throws.
		ButtonsSetUpController setUp = master.GetComponent<ButtonsSetUpController>();
		gameMaster.settingsManager = settings;

		// Sockets; 3 is the audio/video socket.
		GameObject sockets = Kit.Obj("Sockets", null);
		// Four sockets are made under one parent; only index 3 is renamed and hidden, so the
		// others keep the names Socket0 to Socket2.
		setUp.InteractionSockets = new GameObject[4];
		for (int i = 0; i < 4; i++)
			setUp.InteractionSockets[i] = Kit.Obj("Socket" + i, sockets.transform);
		setUp.InteractionSockets[3].name = "AVSocket";
		// The AV socket starts inactive, and it is also listed among the secondary windows next to
		// the two pop-up windows.
		setUp.InteractionSockets[3].SetActive(false);
		AVController avController = master.GetComponent<AVController>();
		// The video player and the audio progress bar both live on the AV socket, so hiding that
		// socket hides both of them.
		avController.videoPlayer = setUp.InteractionSockets[3].AddComponent<VideoPlayer>();
		avController.audioProgressBar = Kit.Img("AudioProgressBar", setUp.InteractionSockets[3].transform).gameObject.AddComponent<AudioProgressBar>();

		GameObject transition = Kit.Obj("Transition", null);
		gameMaster.sceneTransition = transition.AddComponent<SceneTransition>();
		FadeToBlackAnimation fade = transition.AddComponent<FadeToBlackAnimation>();
		gameMaster.sceneTransition.fadeToBlackAnimation = fade;
		// The black cover fills the 1920 by 1080 screen but starts fully transparent and ignores
		// raycasts, so while transparent it neither shows nor blocks clicks.
		Image cover = Kit.Img("BlackCover", transition.transform, null, 0, 0, 1920, 1080);
		cover.color = new Color(0, 0, 0, 0);
		cover.raycastTarget = false;
		fade.blackCover = cover.rectTransform;

		// The word list is built first because the word search needs its WordListManager.
		GameObject wordList = BuildWordList(gameMaster);
		GameObject wordSearch = BuildWordSearch(gameMaster, wordList.GetComponent<WordListManager>());
		// Child 0 of each canvas is its window (WordListWindow, WordSearchWindow), since each
		// builder creates the window as the canvas's first child; these two and the AV socket make
		// up the secondary windows.
		master.GetComponent<PopUpCanvasesController>().secondaryWindows = new GameObject[] { wordList.transform.GetChild(0).gameObject, wordSearch.transform.GetChild(0).gameObject, setUp.InteractionSockets[3] };

		// Toolbar: each child is named after its UIButton.
		GameObject toolbarCanvas = Kit.Obj("ToolbarCanvas", null);
		toolbarCanvas.AddComponent<Canvas>();
		Transform toolbar = Kit.Obj("Toolbar", toolbarCanvas.transform).transform;
		Transform navigation = Kit.Obj("NavigationBar", toolbarCanvas.transform).transform;
		setUp.toolbar = toolbar;
		setUp.navigationBar = navigation.gameObject;
		// Toggle labels each button with its own name, so the Check button's object and label are
		// both "Check". The fourth argument is the starting isOn value: WordSearch, Reset and Up
		// start on, and the rest start off.
		Toggle("Check", toolbar, info, false, () => gameMaster.Check());
		Toggle("ShowAll", toolbar, info, false, gameMaster.ShowAll);
		// The variable is declared null first so that the lambda captures it and, at click time,
		// sees the toggle that Toggle returned; OpenOrClose then reads that toggle's state.
		MyUIToggle wordListButton = null;
		wordListButton = Toggle("WordList", toolbar, info, false, () => OpenOrClose(wordListButton, wordList, wordList.GetComponent<WordListManager>().InstantiateCanvas));
		MyUIToggle wordSearchButton = null;
		// Opening the word search window resets it to its search tab each time.
		wordSearchButton = Toggle("WordSearch", toolbar, info, true, () => OpenOrClose(wordSearchButton, wordSearch, wordSearch.GetComponent<WordSearchManager>().ResetTheSearchTab));
		Toggle("Reset", toolbar, info, true, gameMaster.Reset);
		// Settings is a plain Button rather than a MyUIToggle, so it has no on/off state and no
		// InteractionGroupInfo.
		Kit.Btn("Settings", toolbar, settings.TurnOnSettings, "Settings");
		GameObject playPause = Kit.Obj("PlayPause", toolbar);
		MyUIPlayPauseButton playPauseButton = playPause.AddComponent<MyUIPlayPauseButton>();
		// The first module has no SAMaster, so there is nothing to pause.
		playPause.GetComponent<NonDrawingGraphic>().raycastTarget = false;
		// The Button is added after MyUIPlayPauseButton and sends presses to PauseButtonPressed;
		// the icon starts with the Playing art, and the Paused art is given separately.
		playPause.AddComponent<Button>().onClick.AddListener(gameMaster.PauseButtonPressed);
		playPauseButton.icon = Kit.Img("Icon", playPause.transform, "Playing");
		playPauseButton.pausedSprite = Kit.Art("Paused");
		// The navigation bar's buttons call the set-up controller's handlers directly.
		Toggle("Up", navigation, info, true, setUp.UpPressed);
		Toggle("Previous", navigation, info, false, setUp.PreviousPressed);
		Toggle("Next", navigation, info, false, setUp.NextPressed);
		Toggle("OtherBook", navigation, info, false, setUp.OtherBookPressed);

		BuildSettings(settings);
		BuildWhiteboard(master, whiteBoardToolBar);
	}

	/// <summary>
	/// Makes a labelled Button whose click runs the action, then adds MyUIToggle to the same object
	/// with the shared group info and its starting isOn value.
	/// </summary>
	static MyUIToggle Toggle(string name, Transform bar, InteractionGroupInfo info, bool isOn, UnityAction action)
	{
		MyUIToggle toggle = Kit.Btn(name, bar, action, name).gameObject.AddComponent<MyUIToggle>();
		toggle.info = info;
		toggle.isOn = isOn;
		return toggle;
	}

	/// <summary>
	/// A pop-up window opens while its toolbar button is toggled.
	/// </summary>
	static void OpenOrClose(MyUIToggle button, GameObject popUp, UnityAction onOpen)
	{
		// The window (child 0) is shown or hidden to match the toggle, and onOpen runs only when
		// the window is being shown, so closing neither reloads nor resets its content.
		popUp.transform.GetChild(0).gameObject.SetActive(button.isToggled);
		if (button.isToggled)
			onOpen();
	}

	/// <summary>
	/// Builds the settings canvas with one control per setting, plus the drawn cursor, then hands
	/// the cursor and the cursor picker to SettingsManager's private fields.
	/// </summary>
	static void BuildSettings(SettingsManager settings)
	{
		GameObject canvas = Kit.Obj("SettingsCanvas", null);
		// The Canvas starts disabled, so nothing on the settings canvas draws at start.
		canvas.AddComponent<Canvas>().enabled = false;
		Image block = Kit.Img("BlockPanel", canvas.transform, null, 0, 0, 1920, 1080);
		// The block panel covers the whole 1920 by 1080 screen with a fully transparent colour.
		block.color = new Color(0, 0, 0, 0);
		settings.BlockPanel = block.rectTransform;
		settings.SettingsPanel = Kit.Obj("SettingsPanel", canvas.transform, 1790, 0, 600, 900);
		Transform panel = settings.SettingsPanel.transform;

		// TapTap starts on choice 0, TapTapButton; the cursor picker further down starts on choice
		// 4.
		settings.tapTapUIController = Choice("TapTap", panel, settings, IWBSettings.DragAndDropisTapTap, new[] { "TapTapButton", "DragButton" }, 0);
		settings.WhiteboardToolbarToggleOnOff = Switch("WhiteboardToolbarMinimized", panel, settings, IWBSettings.WhiteboardMenuMinimized);
		// Each slider gets its range and start value: scroll speed 1 to 100 from 20, volume 0 to
		// 100 from 100, pitch 50 to 200 from 100, and cursor size 20 to 100 from 20.
		settings.scrollSpeedController = SliderControl("ScrollSpeed", panel, settings, IWBSettings.ScrollSpeed, 1, 100, 20);
		settings.volumeController = SliderControl("Volume", panel, settings, IWBSettings.Volume, 0, 100, 100);
		settings.pitchController = SliderControl("Pitch", panel, settings, IWBSettings.Pitch, 50, 200, 100);
		settings.cursorSizeController = SliderControl("CursorSize", panel, settings, IWBSettings.CursorSize, 20, 100, 20);
		string[] cursorNames = { "Cursor0", "Cursor1", "Cursor2", "Cursor3", "Cursor4", "Cursor5" };
		MultipleButtonController cursorPicker = Choice("CursorImages", panel, settings, IWBSettings.CursorIndex, cursorNames, 4);
		settings.mainMusicToggle = Switch("MainMenuMusic", panel, settings, IWBSettings.MainMenuMusic);
		Kit.Btn("RestoreDefaults", panel, settings.RestoreDefaultValues, "Restore defaults");
		Kit.Btn("Close", panel, settings.TurnOffSettings, "Close");

		// The drawn cursor takes the picked cursor image.
		Transform cursorImages = cursorPicker.transform;
		// The loop indexes cursorNames by child index, so it relies on the picker having one child
		// per name, as Choice makes one button per entry; each button's image then gets the art of
		// the same name.
		for (int i = 0; i < cursorImages.childCount; i++)
		{
			Image cursorImage = cursorImages.GetChild(i).GetComponent<Image>();
			cursorImage.sprite = Kit.Art(cursorNames[i]);
			// cursorImage is declared inside the loop, so each listener holds its own image, and
			// its sprite is read when the button is clicked.
			cursorImage.GetComponent<Button>().onClick.AddListener(() => CursorControllerStatic.SetSelectedCursor(cursorImage.sprite));
		}
		GameObject cursorCanvas = Kit.Obj("CursorCanvas", null);
		cursorCanvas.AddComponent<Canvas>();
		CursorControllerUI cursor = Kit.Obj("Cursor", cursorCanvas.transform, 0, 0, 20, 20).AddComponent<CursorControllerUI>();
		cursor.cursorImage = cursor.gameObject.AddComponent<Image>();
		cursor.cursorImage.raycastTarget = false;
		// The drawn cursor starts with child 4's sprite, Cursor4, matching the picker's starting
		// choice of 4.
		cursor.selectedCursor = cursor.cursorImage.sprite = cursorImages.GetChild(4).GetComponent<Image>().sprite;
		cursor.fingerCursor = Kit.Art("Finger");
		// Kit.Set finds these private fields by name through reflection; if either field is
		// renamed, GetField returns null and the call throws.
		Kit.Set(settings, "CCUI", cursor);
		Kit.Set(settings, "cursorImages", cursorImages);
	}

	static MultipleButtonController Choice(string name, Transform panel, SettingsManager settings, IWBSettings setting, string[] choices, int picked)
	{
		MultipleButtonController controller = Kit.Obj(name, panel).AddComponent<MultipleButtonController>();
		controller.setting = setting;
		controller.settingsManager = settings;
		for (int i = 0; i < choices.Length; i++)
		{
			// Copying i gives each lambda its own index; the for loop's i is a single variable,
			// and a lambda that captured it would see choices.Length once the loop ends.
			int index = i;
			Kit.Btn(choices[i], controller.transform, () => controller.ButtonPicked(index));
		}
		// The starting choice is given only after every button exists.
		controller.SetUp(picked);
		return controller;
	}

	static ToggleOnOff Switch(string name, Transform panel, SettingsManager settings, IWBSettings setting)
	{
		ToggleOnOff toggle = Kit.Obj(name, panel).AddComponent<ToggleOnOff>();
		toggle.setting = setting;
		toggle.settingsManager = settings;
		// Sprites are named after the control, for example MainMenuMusicOn and MainMenuMusicOff,
		// and SetUp(1) starts each switch on value 1.
		toggle.oneSprite = Kit.Art(name + "On");
		toggle.zeroSprite = Kit.Art(name + "Off");
		toggle.SetUp(1);
		return toggle;
	}

	static SliderController SliderControl(string name, Transform panel, SettingsManager settings, IWBSettings setting, float min, float max, float value)
	{
		Slider slider = Kit.Obj(name, panel).AddComponent<Slider>();
		// The range is set before the value because Slider clamps its value to the range: setting
		// 20 first, against the default 0 to 1 range, would leave 1. With whole numbers on, the
		// slider takes only integers.
		slider.minValue = min;
		slider.maxValue = max;
		slider.wholeNumbers = true;
		slider.value = value;
		SliderController controller = slider.gameObject.AddComponent<SliderController>();
		controller.setting = setting;
		controller.settingsManager = settings;
		return controller;
	}

	static void BuildWhiteboard(GameObject master, WhiteBoardToolBarController whiteBoardToolBar)
	{
		GameObject whiteboard = Kit.Obj("Whiteboard", null);
		WhiteboardControls controls = whiteboard.AddComponent<WhiteboardControls>();
		WhiteboardInteraction interaction = master.GetComponent<WhiteboardInteraction>();
		// The whiteboard controls and the interaction point at each other, so each can reach the
		// other.
		interaction.whiteboardControls = controls;
		controls.whiteboardInteraction = interaction;
		controls.easeType = LeanTweenType.easeOutQuad;

		whiteBoardToolBar.toggleWhiteboardSocket = Kit.Obj("ToggleWhiteboardSocket", whiteboard.transform);
		// The arrow button toggles the whiteboard panel, which starts hidden.
		Kit.Btn("Arrow", whiteBoardToolBar.toggleWhiteboardSocket.transform, whiteBoardToolBar.ToggleWhiteboardPanel).gameObject.AddComponent<MyUIToggleWhiteBoardButton>();
		whiteBoardToolBar.whiteboardPanel = Kit.Obj("WhiteboardPanel", whiteboard.transform);
		whiteBoardToolBar.whiteboardPanel.SetActive(false);
		// The zoom button sits inside the hidden whiteboard panel, while the zoom panel is a
		// separate child of the whiteboard placed 100 units lower.
		controls.ZoomButton = Kit.Btn("ZoomButton", whiteBoardToolBar.whiteboardPanel.transform, controls.ToggleZoomPanel, "Zoom").transform;

		controls.ZoomPanel = Kit.Obj("ZoomPanel", whiteboard.transform, 0, -100, 200, 200);
		// Zoom in and zoom out both call the same ZoomPanelAction, and zoom out starts
		// non-interactable.
		controls.zoomIn_button = Kit.Btn("ZoomIn", controls.ZoomPanel.transform, interaction.ZoomPanelAction, "+").transform;
		controls.zoomOut_button = Kit.Btn("ZoomOut", controls.ZoomPanel.transform, interaction.ZoomPanelAction, "-").transform;
		controls.zoomOut_button.GetComponent<Button>().interactable = false;
	}

	static GameObject BuildWordList(GameMaster gameMaster)
	{
		GameObject wordList = Kit.Obj("WordListCanvas", null);
		WordListManager manager = wordList.AddComponent<WordListManager>();
		manager.gameMaster = gameMaster;
		manager.wordsData = wordList.AddComponent<WordsData>();
		// Fifteen slots are filled from Lesson_1 to Lesson_15; Kit.Words returns null for a
		// missing file, so any slot may be null.
		manager.wordsData.EnglishGreekTextLessonList = new TextAsset[15];
		for (int i = 0; i < 15; i++)
			manager.wordsData.EnglishGreekTextLessonList[i] = Kit.Words("Lesson_" + (i + 1));

		// The window is the canvas's first child and starts inactive; OpenOrClose shows it through
		// GetChild(0).
		GameObject window = Kit.Obj("WordListWindow", wordList.transform, 0, 0, 1300, 800);
		window.SetActive(false);
		// The English column starts shown with ID 0, and the Greek column starts hidden with ID 1.
		manager.englishToggle = ColumnButton("EnglishToggle", window.transform, manager, 0, true);
		manager.greekToggle = ColumnButton("GreekToggle", window.transform, manager, 1, false);
		manager.content_Container = Kit.Obj("Content", window.transform, 0, 0, 1238.908f, 400);
		// Eight rows are stacked 45 units apart, with row i at y = -45 × i, so row 7 sits at -315;
		// each row starts hidden and is added to WordListEntries in order.
		for (int i = 0; i < 8; i++)
		{
			WordListComponent row = Kit.Obj("Row" + i, manager.content_Container.transform, 0, -45 * i, 1238.908f, 45).AddComponent<WordListComponent>();
			// Each row holds, in order, the English eye button, the English text, the Greek eye
			// button and the Greek text.
			RowButton("EnglishButton", row.transform);
			row.EnglishText = Kit.Text("EnglishText", row.transform, "");
			RowButton("GreekButton", row.transform);
			row.GreekText = Kit.Text("GreekText", row.transform, "");
			row.gameObject.SetActive(false);
			manager.WordListEntries.Add(row);
		}
		return wordList;
	}

	static ToggleShowHide ColumnButton(string name, Transform window, WordListManager manager, int id, bool isShow)
	{
		// The image's sprite is set to match the starting isShow value, ColumnShown or
		// ColumnHidden.
		ToggleShowHide toggle = Kit.Img(name, window).gameObject.AddComponent<ToggleShowHide>();
		toggle.ID = id;
		toggle.isShow = isShow;
		toggle.imageComponent = toggle.GetComponent<Image>();
		toggle.toggleShow = Kit.Art("ColumnShown");
		toggle.toggleHide = Kit.Art("ColumnHidden");
		toggle.imageComponent.sprite = isShow ? toggle.toggleShow : toggle.toggleHide;
		toggle.wordListManager = manager;
		return toggle;
	}

	static void RowButton(string name, Transform row)
	{
		// Each eye button gets open-eye and closed-eye art, and no click listener is added here.
		SimpleToggleButton button = Kit.Obj(name, row).AddComponent<SimpleToggleButton>();
		button.visibleSprite = Kit.Art("EyeOpen");
		button.hiddenSprite = Kit.Art("EyeClosed");
	}

	static GameObject BuildWordSearch(GameMaster gameMaster, WordListManager wordListManager)
	{
		// Builds the word search's parts inside a window that starts inactive and hands each part
		// to WordSearchManager; within the window, the alphabet strip, unit and lesson buttons,
		// backgrounds, word blocks and lesson label also start hidden.
		GameObject wordSearch = Kit.Obj("WordSearchCanvas", null);
		WordSearchManager manager = wordSearch.AddComponent<WordSearchManager>();
		gameMaster.wordSearchManager = manager;
		manager.wordListManager = wordListManager;
		// CompleteWordList is null when its file is missing.
		manager.CompleteWordList = Kit.Words("CompleteWordList");
		manager.Orange = new Color(1f, 0.5f, 0f, 1f);

		Transform window = Kit.Obj("WordSearchWindow", wordSearch.transform, 0, 0, 1400, 900).transform;
		window.gameObject.SetActive(false);
		TMP_InputField input = Kit.Obj("Input", window).AddComponent<TMP_InputField>();
		manager.wordInput = input;
		// The listener drops the new text and calls the manager with no argument.
		input.onValueChanged.AddListener(text => manager.ValueChangedInSearchInputField());

		manager.AlphabetStrip = Kit.Obj("Alphabet", window).transform;
		// letter copies i for the lambda; for example, i = 2 gives the object name and label C and
		// calls LoadTheAlphabetList(2).
		for (int i = 0; i < 26; i++)
		{
			int letter = i;
			Kit.Text(((char)('A' + i)).ToString(), manager.AlphabetStrip, ((char)('A' + i)).ToString()).gameObject.AddComponent<Button>().onClick.AddListener(() => manager.LoadTheAlphabetList(letter));
		}
		manager.AlphabetStrip.gameObject.SetActive(false);

		GameObject units = Kit.Obj("Units", window);
		Kit.Text("Label", units.transform, "Units");
		manager.SelectByLessonButtonsContainer = Kit.Obj("LessonButtons", window);
		// Each of the three unit buttons only shows the lesson buttons container; i is read while
		// the button is built, so the labels run from Unit 1 to Unit 3.
		for (int i = 0; i < 3; i++)
		{
			Button unit = Kit.Btn("Unit" + (i + 1), units.transform, () => manager.SelectByLessonButtonsContainer.SetActive(true), "Unit " + (i + 1));
			unit.gameObject.AddComponent<WordSearchUnitSelection>().unitSelectorForWordSearch = manager;
		}
		units.SetActive(false);
		// Five lesson buttons pass 0 to 4 to LoadTheUnitLessonList and are labelled Lesson 1 to
		// Lesson 5.
		for (int i = 0; i < 5; i++)
		{
			int lesson = i;
			Kit.Btn("Lesson" + (i + 1), manager.SelectByLessonButtonsContainer.transform, () => manager.LoadTheUnitLessonList(lesson), "Lesson " + (i + 1));
		}
		manager.SelectByLessonButtonsContainer.SetActive(false);
		manager.BlackBackGround = Kit.Img("BlackBackGround", window).gameObject;
		manager.ColourBackGround = Kit.Img("ColourBackGround", window).gameObject;
		manager.BlackBackGround.SetActive(false);
		manager.ColourBackGround.SetActive(false);

		Transform tabs = Kit.Obj("Tabs", window).transform;
		manager.TabSystemForWordSearch = tabs.gameObject.AddComponent<TabController>();
		// Each tab shows its own strip and hides the other two before running its reset: Search
		// shows the input, Alphabet the letter strip, and Lesson the units.
		Kit.Btn("SearchTab", tabs, () => ShowTab(manager.ResetTheSearchTab, input.gameObject, manager.AlphabetStrip.gameObject, units), "Search");
		Kit.Btn("AlphabetTab", tabs, () => ShowTab(manager.ResetTheAlphabetTab, manager.AlphabetStrip.gameObject, input.gameObject, units), "Alphabet");
		Kit.Btn("LessonTab", tabs, () => ShowTab(manager.ResetTheLessonTab, units, input.gameObject, manager.AlphabetStrip.gameObject), "Lesson");

		manager.scrollArea = Kit.Obj("ScrollArea", window, 0, -150, 700, 600);
		manager.scrollAreaRect = (RectTransform)manager.scrollArea.transform;
		// The container starts 0 high inside the 700 by 600 scroll area; the scrollbar sits just
		// to its right at x 720 and starts at value 1.
		manager.WordSearch_Container = (RectTransform)Kit.Obj("Container", manager.scrollArea.transform, 0, 0, 700, 0).transform;
		manager.wordSearchScrollBar = Kit.Obj("ScrollBar", window, 720, -150, 20, 600);
		Scrollbar scrollbar = manager.wordSearchScrollBar.AddComponent<Scrollbar>();
		scrollbar.value = 1;
		// The loop fills as many blocks as the manager's WordSearchBlocks array holds; block is
		// declared inside the loop, so each pointer handler reports its own text.
		for (int i = 0; i < manager.WordSearchBlocks.Length; i++)
		{
			TextMeshProUGUI block = Kit.Text("Block" + i, manager.WordSearch_Container, "");
			block.gameObject.AddComponent<WordSearchVerticalScroll>().scrollbar = scrollbar;
			Kit.On(block.gameObject, EventTriggerType.PointerEnter, data => manager.CursorEnteredWordList(block));
			Kit.On(block.gameObject, EventTriggerType.PointerExit, data => manager.CursorExitedWordList(block));
			Kit.On(block.gameObject, EventTriggerType.PointerClick, data => manager.WordClicked(block));
			block.gameObject.SetActive(false);
			manager.WordSearchBlocks[i] = block.gameObject;
		}
		manager.ModuleLessonLabel = Kit.Text("LessonLabel", window, "").gameObject;
		manager.ModuleLessonLabel.SetActive(false);
		manager.englishText = Kit.Text("English", window, "");
		manager.greekText = Kit.Text("Greek", window, "");
		manager.lessonText = Kit.Text("Lesson", window, "");
		return wordSearch;
	}

	/// <summary>
	/// A tab resets its part of the word search and shows its own strip.
	/// </summary>
	static void ShowTab(UnityAction reset, GameObject shown, GameObject hidden, GameObject alsoHidden)
	{
		// The strips switch first, and the reset runs after them.
		shown.SetActive(true);
		hidden.SetActive(false);
		alsoHidden.SetActive(false);
		reset();
	}
}
