// The host's stand-in for the module scene files (build indices 1 to 17): each builder makes the objects, field values and wiring that its scene file holds.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds each module scene's objects and wiring in code, one public method per scene. Every
/// builder starts from Kit.Module, either directly or through Blank, which makes the PageManager,
/// the canvas, the scroll content and ModuleOfTask; the exercise's parts go under content.
/// Navigation buttons look GameMaster up through Kit.Master only when clicked and load scenes by
/// build index. The exercises share the CheckButton and ShowCorrect helpers, whose buttons start
/// gray and hidden respectively.
/// </summary>
public static class ModuleScenes
{
	public static void Start()
	{
		// Begin loads build index 2.
		Blank(false, out Transform content);
		Kit.Text("Title", content, "Learn English", 0, 300);
		Kit.Btn("Begin", content, () => Kit.Master.LoadSceneById(2), "Begin");
	}

	public static void Menu()
	{
		Blank(false, out Transform content);
		string[] books = { "CB_Lessons_1-5", "CB_Lessons_6-10", "CB_Lessons_11-15", "WB_Lessons_1-5" };
		// Scenes pair with books by position, so CB_Lessons_6-10 opens index 9; each label swaps
		// underscores for spaces, giving CB Lessons 1-5.
		int[] scenes = { 3, 9, 14, 16 };
		for (int i = 0; i < books.Length; i++)
		{
			// scene copies this entry for the lambda, while the label reads books[i] during the
			// build.
			int scene = scenes[i];
			Kit.Btn(books[i], content, () => Kit.Master.LoadSceneById(scene), books[i].Replace('_', ' '));
		}
	}

	/// <summary>
	/// A lesson page: button i opens lesson firstLesson + i at build index firstScene + i, after
	/// picking its word list (an index above 4 means the lesson has none).
	/// </summary>
	public static void LessonPage(int firstLesson, int firstScene, params int[] wordLists)
	{
		Blank(false, out Transform content);
		// For example, firstLesson 1, firstScene 4 and wordLists {0, 1, 5} make Lesson1 to
		// Lesson3, which open indices 4, 5 and 6 with word lists 0, 1 and 5.
		for (int i = 0; i < wordLists.Length; i++)
		{
			int wordList = wordLists[i], scene = firstScene + i;
			Kit.Btn("Lesson" + (firstLesson + i), content, () =>
			{
				// The word list is loaded before the scene changes, and WordListManager is looked
				// up only when the button is clicked.
				Object.FindFirstObjectByType<WordListManager>().AttemptToLoadWordListTextAsset(wordList);
				Kit.Master.LoadSceneById(scene);
			}, "Lesson " + (firstLesson + i));
		}
	}

	public static void BlankPage(string title, bool isTask, bool showToolbars)
	{
		// ShowToolbars is set on the page's BlankLogic, and isTask goes to its PageManager.
		Blank(isTask, out Transform content).ShowToolbars = showToolbars;
		Kit.Text("Title", content, title);
		// Without the navigation bar the page holds its own way back to its lesson page.
		if (!showToolbars)
			Kit.Btn("Back", content, () => Kit.Master.GetComponent<ButtonsSetUpController>().UpPressed(), "Back");
	}

	public static void BuildASentence()
	{
		// Kit.Module(true) marks the page as a task; the logic and the grammar video links both go
		// on ModuleOfTask.
		GameObject module = Kit.Module(true, out Transform content);
		BuildASentenceLogic logic = module.AddComponent<BuildASentenceLogic>();
		module.AddComponent<ShowMoreGrammarReferenceVideoLinks>();
		logic.redSprite = Kit.Art("ResetRed");
		logic.greySprite = Kit.Art("ResetGrey");
		logic.AddFullStopOnShowAll = false;
		logic.buildASentenceComponents = new[]
		{
			Sentence("Sentence1", content, logic, new[] { "cats", "you", "do", "like", "?" }, new[] { 2, 1, 3, 0, 4 },
				new[] { "cats?", "", "", "", " " }, new[] { -1, -1, -1, -1, -1 }),
			Sentence("Sentence2", content, logic, new[] { "dog", "a", "I", "cat", "and", "have", "a", "." }, new[] { 2, 5, 1, 3, 4, 6, 0, 7 },
				new[] { "dog.", "", "", "", "", "", "", " " }, new[] { 3, 6, -1, 0, -1, -1, 1, -1 })
		};
	}

	static BuildASentenceComponent Sentence(string name, Transform content, BuildASentenceLogic logic, string[] words, int[] correct, string[] finalForms, int[] alternatives)
	{
		BuildASentenceComponent slot = Kit.Obj(name, content, 0, 0, 1200, 300).AddComponent<BuildASentenceComponent>();
		slot.logic = logic;
		slot.correctSentenceOrder = correct;
		// sentenceOrder has one slot per correct position and starts all -1; the loop runs over
		// words, so words, correct, finalForms and alternatives must all be the same length.
		slot.sentenceOrder = new int[correct.Length];
		slot.buttons = new GameObject[words.Length];
		Transform row = Kit.Obj("Words", slot.transform, 0, 0, 1200, 60).transform;
		for (int i = 0; i < words.Length; i++)
		{
			slot.sentenceOrder[i] = -1;
			// Words are laid out 120 units apart from x -360, so word 4 sits at 120.
			BuildASentenceButton word = Kit.Img("Word" + i, row, null, i * 120 - 360).gameObject.AddComponent<BuildASentenceButton>();
			word.FinalForm = finalForms[i];
			word.AlternativeValue = alternatives[i];
			Kit.Text("Label", word.transform, words[i]);
			slot.buttons[i] = word.gameObject;
		}
		slot.theSentence = Kit.Text("Sentence", slot.transform, "", 0, -80);
		// The sentence colour is read from logic.answerBlue at build time.
		slot.theSentence.color = logic.answerBlue;
		// The lambdas ignore the button passed in and call the slot's own handlers.
		slot.soloCheckButton = CheckButton(slot.transform, _ => slot.SoloCheckButtonPressed());
		// The reset button gets a Reset label and a RawImage icon child.
		slot.resetScript = Kit.Img("Reset", slot.transform).gameObject.AddComponent<BuildASentenceResetButton>();
		Kit.Text("Label", slot.resetScript.transform, "Reset");
		Kit.Obj("Icon", slot.resetScript.transform).AddComponent<RawImage>();
		slot.soloShowCorrectButton = ShowCorrect(slot.transform, _ => slot.ShowCorrectButtonPressed());
		return slot;
	}

	public static void SnakeSearch()
	{
		GameObject module = Kit.Module(true, out Transform content);
		SnakeSearchLogic logic = module.AddComponent<SnakeSearchLogic>();
		// The second part starts hidden, and TriggerSecondPartOfExersice holds a reference to it.
		GameObject secondPart = Kit.Text("SecondPart", content, "Now write the two words.", 0, -300).gameObject;
		secondPart.SetActive(false);
		module.AddComponent<TriggerSecondPartOfExersice>().secondPart = secondPart;
		SnakeSearchComponent grid = Kit.Obj("Grid1", content, 0, 0, 400, 400).AddComponent<SnakeSearchComponent>();
		grid.LettersPerRow = 4;
		grid.SnakeLogic = logic;
		grid.hiddenWords = new[] { "CAT", "DOG" };
		Transform tiles = Kit.Obj("Tiles", grid.transform, 0, 0, 400, 400).transform;
		// Sixteen letters fill a 4 by 4 grid, read row by row: CAT runs along row 0 at indices 0
		// to 2, and DOG runs down the last column at indices 7, 11 and 15.
		string letters = "CATXQWEDZRTOMNBG";
		for (int i = 0; i < letters.Length; i++)
		{
			// Tile i sits at column i % 4 and row i / 4, 100 units apart, so tile 0 is at (-150,
			// 150) and tile 15 at (150, -150).
			GameObject tile = Kit.Obj("Tile" + i, tiles, i % 4 * 100 - 150, 150 - i / 4 * 100, 100, 100);
			tile.AddComponent<RawImage>();
			tile.AddComponent<SnakeSearchTile>();
			Kit.Text("Letter", tile.transform, letters[i].ToString());
		}
		// Each hidden word gets one highlight, and every highlight starts hidden.
		grid.highlightImages = new GameObject[grid.hiddenWords.Length];
		for (int i = 0; i < grid.highlightImages.Length; i++)
		{
			grid.highlightImages[i] = Kit.Img("Highlight" + i, grid.transform).gameObject;
			grid.highlightImages[i].SetActive(false);
		}
		// The check handler is called with true.
		grid.checkButton = CheckButton(grid.transform, _ => grid.CheckButtonPressed(true));
		grid.showCorrectButton = ShowCorrect(grid.transform, _ => grid.ShowCorrectButtonPressed());
		logic.snakeSearchComponents = new[] { grid };
	}

	public static void CircleTheWord()
	{
		GameObject module = Kit.Module(true, out Transform content);
		CircleLogic logic = module.AddComponent<CircleLogic>();
		CircleComponent exercise = Kit.Obj("CircleExercise", content).AddComponent<CircleComponent>();
		exercise.circleLogic = logic;
		// Group 0 allows one answer and marks cat as correct; group 1 allows several and marks
		// blue and green.
		exercise.CircleGroups = new[]
		{
			Group(exercise, 0, true, "Circle the animal.", "*cat", "red", "book"),
			Group(exercise, 1, false, "Circle the colours.", "*blue", "dog", "*green")
		};
		logic.circleComponents = new[] { exercise };
	}

	/// <summary>
	/// A group of slots; a word marked with a leading '*' is a correct answer.
	/// </summary>
	static CircleGroup Group(CircleComponent exercise, int index, bool onlyOne, string question, params string[] words)
	{
		// Groups are stacked 300 units apart starting from y 200, so group 1 sits at -100.
		Transform holder = Kit.Obj("Group" + index, exercise.transform, 0, 200 - index * 300, 1200, 250).transform;
		Kit.Text("Question", holder, question);
		CircleGroup group = new CircleGroup { thereCanBeOnlyOne = onlyOne };
		foreach (string word in words)
		{
			// TrimStart drops every leading asterisk, so "*cat" gives the label cat and isCorrect
			// true, while "red" stays unchanged and gives false.
			string label = word.TrimStart('*');
			CircleTheWord slot = Kit.Obj("Slot_" + label, holder).AddComponent<CircleTheWord>();
			slot.GetComponent<Image>().color = Color.clear;
			slot.isCorrect = word != label;
			slot.circleComponent = exercise;
			Kit.Text("Label", slot.transform, label);
			group.Slots.Add(slot);
		}
		// Both buttons pass themselves to the exercise's handlers, so one CircleComponent serves
		// every group.
		group.soloCheckButton = CheckButton(holder, exercise.CheckButtonPressed);
		group.ShowCorrectButton = ShowCorrect(holder, exercise.SoloShowCorrectOnly).gameObject;
		return group;
	}

	public static void Quiz()
	{
		Blank(true, out Transform content);
		QuizGrammarGame quiz = Kit.Obj("Quiz", content, 0, 0, 1200, 800).AddComponent<QuizGrammarGame>();
		// correctIndex points into each entry's own answers: has (0), are (1) and read (2). The
		// entries have two, three and four answers, against four answer buttons.
		quiz.QuizEntries = new List<QuizEntry> { Entry("She ___ a cat.", 0, "has", "have"), Entry("They ___ at school.", 1, "is", "are", "am"),
			Entry("I ___ a book every week.", 2, "reads", "reading", "read", "am read") };
		// Only the first entry has a picture.
		quiz.QuizEntries[0].QuestionImage = Kit.Tex("Cat");
		quiz.VictoryMessage = "Well done!";
		quiz.FailedMessage = "Try again!";
		quiz.TimeBetweenQuestions = 3;
		quiz.selectedSound = Kit.Clip("Selected", 0.3f);
		quiz.StartingUIComponents = Kit.Obj("StartingUI", quiz.transform);
		Kit.Btn("StartButton", quiz.StartingUIComponents.transform, quiz.StartGamePressed, "Start");
		Kit.Text("Intro", quiz.StartingUIComponents.transform, "Pick the right answer. You have three lives.");
		// The assignment's value is the new object, so parts is its transform.
		Transform parts = (quiz.QuizComponents = Kit.Obj("QuizComponents", quiz.transform, 0, 0, 1200, 800)).transform;
		quiz.theQuestion = Kit.Text("Question", parts, "", 0, 300);
		quiz.theSentence = Kit.Text("Sentence", parts, "", 0, 250);
		quiz.imageHolder = Kit.Obj("Picture", parts, 0, 100, 200, 200).AddComponent<RawImage>();
		quiz.QuestionIndicator = Kit.Text("QuestionIndicator", parts, "", 500, 300);
		Transform answers = Kit.Obj("Answers", parts, 0, -200, 1200, 200).transform;
		quiz.AnswerText = new TMP_Text[4];
		quiz.AnswerButtons = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Four answer buttons sit 300 units apart from x -450; each plays the selected sound
			// on pointer down and gives OptionButton the object that holds the quiz.
			GameObject answer = quiz.AnswerButtons[i] = Kit.Img("Answer" + i, answers, null, i * 300 - 450, 0, 280, 80).gameObject;
			answer.AddComponent<OptionButton>().controller = quiz.gameObject;
			Kit.On(answer, EventTriggerType.PointerDown, _ => quiz.PlaySelectedSound());
			quiz.AnswerText[i] = Kit.Text("Text", Kit.Obj("Frame", answer.transform, 0, 0, 280, 80).transform, "");
		}
		// Both delay bar images start disabled.
		DelayBar delayBar = Kit.Obj("DelayBar", parts).AddComponent<DelayBar>();
		delayBar.myImage = delayBar.gameObject.AddComponent<Image>();
		delayBar.myImage.enabled = false;
		delayBar.backFill = Kit.Img("BackFill", delayBar.transform);
		delayBar.backFill.enabled = false;
		quiz.delayBar = delayBar.gameObject;
		// The quiz components start inactive, while the starting UI with the Start button stays
		// shown.
		quiz.QuizComponents.SetActive(false);
		quiz.lifeImagesContainer = Kit.Obj("Lives", quiz.transform, -500, 350).transform;
		Transform gold = Kit.Obj("Gold", quiz.transform, 500, 350).transform;
		quiz.VisualizeGold = new GameObject[3];
		// Three hearts and three gold images are laid out 50 units apart; the gold images start
		// hidden and the hearts start shown.
		for (int i = 0; i < 3; i++)
		{
			Kit.Img("Life" + i, quiz.lifeImagesContainer, "Heart", i * 50);
			quiz.VisualizeGold[i] = Kit.Img("Gold" + i, gold, "Gold", i * 50).gameObject;
			quiz.VisualizeGold[i].SetActive(false);
		}
		quiz.endGameMessage = Kit.Text("EndMessage", quiz.transform, "");
		quiz.endGameMessage.gameObject.SetActive(false);
		// The celebration canvas and the end message both start hidden.
		quiz.celebrationCanvas = Kit.Obj("Celebration", quiz.transform).AddComponent<Canvas>();
		quiz.celebrationCanvas.enabled = false;
	}

	static QuizEntry Entry(string sentence, int correctIndex, params string[] answers)
	{
		// Every entry shares the same question text, and its answers are copied into a new list.
		return new QuizEntry { Question = "Choose the right word.", Sentence = sentence, Answers = new List<string>(answers), correctIndex = correctIndex };
	}

	public static void PlaceInCorrectOrder()
	{
		// This page is not a task, and its ordering logic sits on its own Order object rather than
		// on ModuleOfTask.
		Blank(false, out Transform content);
		GameObject order = Kit.Obj("Order", content, 0, 0, 1300, 800);
		BookSteps_PlaceInCorrectOrder place = order.AddComponent<BookSteps_PlaceInCorrectOrder>();
		BookSteps_SpecialCelebration_TFF3_1_CorrectOrder celebration = order.AddComponent<BookSteps_SpecialCelebration_TFF3_1_CorrectOrder>();
		order.AddComponent<AudioSource>();
		Transform tiles = Kit.Obj("Tiles", order.transform, 0, 0, 1300, 300).transform;
		string[] steps = { "Open the book", "Find the page", "Read the text", "Close the book" };
		for (int i = 0; i < steps.Length; i++)
		{
			// Tiles sit 320 units apart from x -480 and are labelled 1. to 4. in the order given.
			GameObject tile = Kit.Obj("Step" + (i + 1), tiles, i * 320 - 480, 0, 300, 300);
			tile.AddComponent<BookSteps_PlaceInCorrectOrderTile>();
			tile.AddComponent<NonDrawingGraphic>();
			GameObject picture = Kit.Obj("Picture", tile.transform, 0, 0, 300, 300);
			picture.AddComponent<RawImage>();
			Kit.Text("Label", picture.transform, (i + 1) + ". " + steps[i]);
			Kit.Img("Can", picture.transform, "Can");
		}
		place.tiles = tiles;
		celebration.correctSound = Kit.Clip("Correct", 1);
		celebration.TilesTransform = tiles;
		// The power grid starts fully transparent, and its filler mask starts 0 high.
		Image powerGrid = Kit.Img("PowerGrid", order.transform, "PowerGrid", 0, -200, 1300, 286);
		powerGrid.color = new Color(1, 1, 1, 0);
		celebration.PowerGrid = powerGrid.rectTransform;
		celebration.PowerGridFillerMask = (RectTransform)Kit.Obj("PowerGridFillerMask", order.transform, 0, -200, 1300, 0).transform;
		// Continue loads the menu scene by its asset path; the button starts at scale zero and
		// inactive.
		celebration.ContinueButton = Kit.Btn("Continue", order.transform, () => Kit.Master.LoadAndUnload("Assets/Scenes/WHO/Menu.unity"), "Continue").gameObject;
		celebration.ContinueButton.transform.localScale = Vector3.zero;
		celebration.ContinueButton.SetActive(false);
	}

	public static void SpokenText()
	{
		GameObject module = Kit.Module(true, out Transform content);
		module.AddComponent<BlankLogic>();
		// One speech source is shared by SAMaster, the coloured story and the speaker's sound
		// button.
		AudioSource speech = Kit.Obj("SpeechAudio", content).AddComponent<AudioSource>();
		SAMaster saMaster = module.AddComponent<SAMaster>();
		saMaster.moduleAudio = speech;
		GameObject speaker = Kit.Img("Speaker", content, "Speaker", -400, 200).gameObject;
		ColoredTextMaker story = Kit.Text("Story", content, "The cat is on the mat.", 0, 200).gameObject.AddComponent<ColoredTextMaker>();
		story.originalText = "The cat is on the mat.";
		// Three trigger times pair in order with three coloured strings, all before the 2.5-second
		// story clip ends; originalText is the same plain text the label starts with.
		story.triggerTimes = new[] { 0.5f, 1f, 1.5f };
		story.coloredTextStrings = new[] { "<color=red>The cat</color> is on the mat.", "The cat <color=red>is on</color> the mat.",
			"The cat is on <color=red>the mat.</color>" };
		story.audioSource = speech;
		story.setToOriginalAtEnd = true;
		saMaster.coloredTextMakers = new[] { story };
		Sound(speaker, speech, "Story", 2.5f);
		speaker.AddComponent<BeginColoringTextOnclick>().coloredTextMakers = new[] { story };
		// The film frame has its own audio source and a 1.5-second line, played by its single play
		// button.
		FilmFrameDetails frame = Kit.Obj("Frame", content, 0, -150, 600, 400).AddComponent<FilmFrameDetails>();
		frame.Images = new[] { Kit.Img("Picture", frame.transform, "Picture", 0, 0, 600, 400) };
		frame.SpeachBubbles = new[] { Kit.Img("Bubble", frame.transform, "Bubble", 150, 120, 250, 100) };
		AudioSource line = Kit.Obj("FrameAudio", frame.transform).AddComponent<AudioSource>();
		Image soundButton = Kit.Img("SoundButton", frame.transform, null, -250, -150, 60, 60);
		Kit.Img("Circle", soundButton.transform, "Circle", 0, 0, 60, 60);
		Kit.Img("Icon", soundButton.transform, null, 0, 0, 40, 40);
		frame.SinglePlayButton = Sound(soundButton.gameObject, line, "Line", 1.5f);
		// Video shows the AV socket that the main scene builds.
		Kit.Btn("ShowVideo", content, () => Kit.Master.ShowAVSocket(), "Video");
	}

	static PlayImageSound Sound(GameObject button, AudioSource source, string clip, float seconds)
	{
		// Adds the sound player to the button with a named placeholder clip plus Play and Stop
		// art, and returns it for callers that keep a reference.
		PlayImageSound sound = button.AddComponent<PlayImageSound>();
		sound.audioSource = source;
		sound.audioClip = Kit.Clip(clip, seconds);
		sound.play = Kit.Art("Play");
		sound.stop = Kit.Art("Stop");
		return sound;
	}

	public static void Glossary()
	{
		Blank(false, out Transform content);
		GlosaryController glossary = Kit.Obj("Glossary", content, 0, 0, 1000, 700).AddComponent<GlosaryController>();
		// The three glossary lessons read the same files as the main word list's first three
		// slots.
		glossary.GlossaryLessonTexts = new[] { Kit.Words("Lesson_1"), Kit.Words("Lesson_2"), Kit.Words("Lesson_3") };
		glossary.GlossaryFrame = (RectTransform)Kit.Obj("Frame", glossary.transform, 0, -100, 1000, 480).transform;
		glossary.Column1 = Kit.Text("Column1", glossary.GlossaryFrame, "", -250);
		glossary.Column2 = Kit.Text("Column2", glossary.GlossaryFrame, "", 250);
		Transform lessons = Kit.Obj("LessonButtons", glossary.transform, 0, 250, 1000, 60).transform;
		// button is declared null and then assigned inside the loop, so each lambda passes its own
		// button's transform; the label reads i during the build, giving Lesson 1 to Lesson 3.
		for (int i = 1; i <= glossary.GlossaryLessonTexts.Length; i++)
		{
			Button button = null;
			button = Kit.Btn("Lesson" + i, lessons, () => glossary.LessonButtonPressed(button.transform), "Lesson " + i);
		}
	}

	public static void Score()
	{
		Blank(false, out Transform content);
		VisuallyIncreaseTextCounter score = Kit.Text("Score", content, "0", -300, 350).gameObject.AddComponent<VisuallyIncreaseTextCounter>();
		VisuallyIncreaseTextCounter cash = Kit.Text("Cash", content, "0", 300, 350).gameObject.AddComponent<VisuallyIncreaseTextCounter>();
		// Only the cash counter has goUpByAHundread set.
		cash.goUpByAHundread = true;
		// These buttons cover both ways of changing a counter, adding to it and setting it, and
		// resetting with false and with true.
		Kit.Btn("Add5", content, () => score.AddToCounter(5), "+5");
		Kit.Btn("SetTo20", content, () => score.CounterRequestSetTo(20), "Score 20");
		Kit.Btn("CashTo300", content, () => cash.CounterRequestSetTo(300), "Cash 300");
		Kit.Btn("ResetScore", content, () => score.Reset(false), "Reset");
		Kit.Btn("ResetScoreNow", content, () => score.Reset(true), "Reset now");
		DK_MoveSwarmOnCurve swarm = Kit.Obj("Swarm", content, 0, -100, 1000, 600).AddComponent<DK_MoveSwarmOnCurve>();
		// Two curves are made, one bending up by 300 and one bending down by 250.
		swarm.curves = new[] { Curve(swarm.transform, 0, 300), Curve(swarm.transform, 1, -250) };
		swarm.spawn = new GameObject[6];
		for (int i = 0; i < swarm.spawn.Length; i++)
			swarm.spawn[i] = Kit.Img("Coin" + i, swarm.transform, "Coin", swarm.inactivePosition.x, swarm.inactivePosition.y, 40, 40).gameObject;
		Kit.Btn("DropCoins", content, () => swarm.DropCoins(12), "Drop coins");
	}

	/// <summary>
	/// One cubic segment from left to right, bending up (height above 0) or down.
	/// </summary>
	static SumBezierCurves Curve(Transform swarm, int index, float height)
	{
		// The curve sits at x -300 and its points at x 0 to 600, so in swarm space they run from
		// -300 to 300; the two middle control points share the height, so 300 puts both at y 300
		// with the ends at 0.
		SumBezierCurves curve = Kit.Obj("Curve" + index, swarm, -300, 0).AddComponent<SumBezierCurves>();
		Transform segment = Kit.Obj("Segment", curve.transform).transform;
		float[] x = { 0, 200, 400, 600 }, y = { 0, height, height, 0 };
		for (int i = 0; i < x.Length; i++)
			Kit.Obj("P" + i, segment, x[i], y[i], 10, 10);
		return curve;
	}

	static BlankLogic Blank(bool isTask, out Transform content)
	{
		// Blank adds BlankLogic to the ModuleOfTask that Kit.Module returns.
		return Kit.Module(isTask, out content).AddComponent<BlankLogic>();
	}

	/// <summary>
	/// An exercise's own check button, gray (not pressable) at start; a press runs the handler.
	/// </summary>
	static SoloCheckButton CheckButton(Transform parent, System.Action<SoloCheckButton> onClick)
	{
		GameObject go = Kit.Obj("Check", parent, 500, -100, 60, 60);
		SoloCheckButton check = go.AddComponent<SoloCheckButton>();
		check.myImage = go.AddComponent<RawImage>();
		check.Gray = Kit.Tex("CheckGray");
		check.Blue = Kit.Tex("CheckBlue");
		check.Correct = Kit.Tex("CheckCorrect");
		check.Wrong = Kit.Tex("CheckWrong");
		// The check starts gray, and a click passes the button itself to the handler.
		check.ChangeToCheckGray();
		go.AddComponent<Button>().onClick.AddListener(() => onClick(check));
		return check;
	}

	/// <summary>
	/// An exercise's own show-correct toggle, hidden until a check finds a mistake.
	/// </summary>
	static OrangeBlueToggleButton ShowCorrect(Transform parent, System.Action<OrangeBlueToggleButton> onClick)
	{
		OrangeBlueToggleButton toggle = Kit.Obj("ShowCorrect", parent, 500, -160, 60, 60).AddComponent<OrangeBlueToggleButton>();
		// The toggle is set to blue and then made inactive.
		toggle.SetButtonColorToBlue();
		toggle.gameObject.AddComponent<Button>().onClick.AddListener(() => onClick(toggle));
		toggle.gameObject.SetActive(false);
		return toggle;
	}
}
