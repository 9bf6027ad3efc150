/*
 * Drives the exercises through the GameTest helpers: each test starts at a given number (4, 5, 6
 * or 12), clicks objects by path with Do, and asserts on texts, colours, active flags and the
 * names of the Check textures. Sentence building, a tile grid word search and circled-word groups
 * are covered, then a blank page's navigation bar. A refused click gives a reply ending in "cannot
 * be pressed", which the tests use to prove what is locked.
 */
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ExerciseTests : GameTest
{
	/// <summary>
	/// Each path is sent as a "click" command in the given order and the replies are dropped, so a
	/// refusal is asserted through Do itself.
	/// </summary>
	static void Click(params string[] paths)
	{
		foreach (string path in paths)
			Do("click " + path);
	}

	static Color Colour(string path)
	{
		return Get<Graphic>(path).color;
	}

	/// <summary>
	/// The state of a Check button is told apart only by this texture name: CheckGray, CheckBlue,
	/// CheckCorrect or CheckWrong.
	/// </summary>
	static string Texture(string path)
	{
		return Get<RawImage>(path).texture.name;
	}

	[Fact]
	public void TappedWordsBuildTheSentenceAndItsCheckShowsCorrect()
	{
		StartAt(4);
		// Check is refused while the sentence is still empty.
		Assert.EndsWith("cannot be pressed", Do("click Sentence1/Check"));
		Click("Sentence1/Words/Word2");
		Assert.Equal("Do", Text("Sentence1/Sentence"));
		Assert.False(Get("Sentence1/Words/Word2").activeSelf);
		// Four of five words placed still leave Check gray; only the fifth turns it blue and on,
		// but not yet toggled.
		Click("Sentence1/Words/Word1", "Sentence1/Words/Word3", "Sentence1/Words/Word0");
		Assert.Equal("CheckGray", Texture("Sentence1/Check"));
		Click("Sentence1/Words/Word4");
		Assert.Equal("Do you like cats?", Text("Sentence1/Sentence"));
		Assert.Equal("CheckBlue", Texture("Sentence1/Check"));
		Assert.True(IsOn(UIButton.Check) && !Toggled(UIButton.Check));

		Click("Sentence1/Check");
		Assert.Equal("CheckCorrect", Texture("Sentence1/Check"));
		Assert.True(Toggled(UIButton.Check));
	}

	[Fact]
	public void AWrongSentenceOffersShowCorrectAndResetEmptiesTheSlot()
	{
		StartAt(4);
		// Tapping the words in their listed order gives a wrong sentence, shown in red with
		// ShowCorrect offered.
		Click("Sentence1/Words/Word0", "Sentence1/Words/Word1", "Sentence1/Words/Word2", "Sentence1/Words/Word3", "Sentence1/Words/Word4", "Sentence1/Check");
		Assert.Equal("CheckWrong", Texture("Sentence1/Check"));
		Assert.Equal(Color.red, Colour("Sentence1/Sentence"));
		Assert.True(Get("Sentence1/ShowCorrect").activeSelf);

		// ShowCorrect toggles: the first press shows the right sentence and locks Reset, the
		// second brings back the learner's wrong one, still red.
		Click("Sentence1/ShowCorrect");
		Assert.Equal("Do you like cats?", Text("Sentence1/Sentence"));
		Assert.EndsWith("cannot be pressed", Do("click Sentence1/Reset"));
		Click("Sentence1/ShowCorrect");
		Assert.Equal("Cats you do like?", Text("Sentence1/Sentence"));
		Assert.Equal(Color.red, Colour("Sentence1/Sentence"));

		// Checking again after a wrong result clears it, and the sentence text is rebuilt as
		// lowercase words each followed by a space, as in "cats you do like ? ".
		Click("Sentence1/Check");
		Assert.Equal("cats you do like ? ", Text("Sentence1/Sentence"));
		Assert.Equal("CheckBlue", Texture("Sentence1/Check"));
		Assert.False(Get("Sentence1/ShowCorrect").activeSelf);
		Assert.True(IsOn(UIButton.Check) && !Toggled(UIButton.Check));

		// Reset puts every word back, empties the sentence and turns Check gray and off.
		Click("Sentence1/Reset");
		Assert.Equal("", Text("Sentence1/Sentence"));
		Assert.True(Get("Sentence1/Words/Word0").activeSelf);
		Assert.Equal("CheckGray", Texture("Sentence1/Check"));
		Assert.False(IsOn(UIButton.Check));
	}

	[Fact]
	public void AlternativeWordsCountAsCorrectAndEverySlotCorrectCelebrates()
	{
		StartAt(4);
		// The private flag is read by reflection; a correct first sentence alone leaves it false.
		FieldInfo celebrated = typeof(BuildASentenceLogic).GetField("haveWeCelebrated", BindingFlags.NonPublic | BindingFlags.Instance);
		BuildASentenceLogic logic = Get<BuildASentenceLogic>("ModuleOfTask");
		Click("Sentence1/Words/Word2", "Sentence1/Words/Word1", "Sentence1/Words/Word3", "Sentence1/Words/Word0", "Sentence1/Words/Word4", "Sentence1/Check");
		Assert.False((bool)celebrated.GetValue(logic));

		// the two "a"s and "cat"/"dog" are each other's alternatives
		foreach (int word in new[] { 2, 5, 6, 0, 4, 1, 3, 7 })
			Click("Sentence2/Words/Word" + word);
		// Swapping alternative words still gives CheckCorrect, and with both sentences correct the
		// flag turns true.
		Click("Sentence2/Check");
		Assert.Equal("CheckCorrect", Texture("Sentence2/Check"));
		Assert.Equal("I have a cat and a dog.", Text("Sentence2/Sentence"));
		Assert.True((bool)celebrated.GetValue(logic));
	}

	[Fact]
	public void FoundWordsShowTheirHighlightsAndACorrectGridBeginsTheSecondPart()
	{
		StartAt(5);
		// The first tile of a word turns yellow; the tile that ends the word shows its highlight
		// and turns the start tile white again.
		Click("Tile0");
		Assert.Equal(Color.yellow, Colour("Tile0"));
		Click("Tile2");
		Assert.True(Get("Highlight0").activeSelf);
		Assert.Equal(Color.white, Colour("Tile0"));
		Assert.Equal("CheckBlue", Texture("Grid1/Check"));
		// Picking a word already found again leaves its tiles white.
		Click("Tile0", "Tile2");
		Assert.Equal(Color.white, Colour("Tile0"));
		Click("Tile15", "Tile7");
		Assert.True(Get("Highlight1").activeSelf);
		// The second part stays hidden until a correct grid is checked.
		Assert.False(Get("SecondPart").activeSelf);

		Click("Grid1/Check");
		Assert.Equal("CheckCorrect", Texture("Grid1/Check"));
		Assert.True(Get("SecondPart").activeSelf);
	}

	[Fact]
	public void AWordShownFromTheStartCountsAsFound()
	{
		StartAt(5);
		// A highlight active before Start counts as found, so after the other word is found a
		// further tile is refused.
		Get("Highlight0").SetActive(true);
		Get<SnakeSearchComponent>("Grid1").Start();
		Click("Tile15", "Tile7");
		Assert.EndsWith("cannot be pressed", Do("click Tile4"));
		Click("Grid1/Check");
		Assert.Equal("CheckCorrect", Texture("Grid1/Check"));
	}

	[Fact]
	public void SnakeSearchMissesCancelsAndAWrongCheckLocksAndShowsTheRest()
	{
		StartAt(5);
		Assert.EndsWith("cannot be pressed", Do("click Grid1/Check"));
		// Two tiles that form no word both go back to white, and tapping the same tile twice
		// cancels the pick; Tile2 then Tile0 still finds the first word backwards.
		Click("Tile4", "Tile5");
		Assert.Equal(Color.white, Colour("Tile4"));
		Assert.Equal(Color.white, Colour("Tile5"));
		Click("Tile4", "Tile4", "Tile2", "Tile0");
		Assert.Equal(Color.white, Colour("Tile4"));
		Assert.True(Get("Highlight0").activeSelf);
		Assert.False(Get("Highlight1").activeSelf);

		// A wrong check locks the tiles and keeps the second part hidden.
		Click("Grid1/Check");
		Assert.Equal("CheckWrong", Texture("Grid1/Check"));
		Assert.EndsWith("cannot be pressed", Do("click Tile4"));
		Assert.False(Get("SecondPart").activeSelf);
		Click("Grid1/ShowCorrect");
		Assert.True(Get("Highlight1").activeSelf);
		Click("Grid1/ShowCorrect");
		Assert.False(Get("Highlight1").activeSelf);

		// Checking again clears the result, hides ShowCorrect and unlocks the tiles.
		Click("Grid1/Check");
		Assert.Equal("CheckBlue", Texture("Grid1/Check"));
		Assert.False(Get("Grid1/ShowCorrect").activeSelf);
		Assert.StartsWith("pressed", Do("click Tile4"));
	}

	[Fact]
	public void CircledWordsAreCheckedPerGroupWithShowCorrect()
	{
		StartAt(6);
		Assert.EndsWith("cannot be pressed", Do("click Group0/Check"));
		// After these taps Slot_red ends clear and Slot_cat shows the mark colour (0, 0.4, 0.8).
		Click("Slot_red", "Slot_cat");
		Assert.Equal(Color.clear, Colour("Slot_red"));
		Assert.Equal(new Color(0f, .4f, .8f, 1f), Colour("Slot_cat"));
		Click("Group0/Check");
		Assert.Equal(Color.green, Colour("Slot_cat"));
		Assert.Equal("CheckCorrect", Texture("Group0/Check"));

		// Slot_green tapped twice ends unmarked; ShowCorrect hides the wrong mark and shows the
		// answers in green, and a second press restores the marks.
		Click("Slot_blue", "Slot_dog", "Slot_green", "Slot_green", "Group1/Check");
		Assert.Equal(Color.red, Colour("Slot_dog"));
		Assert.Equal("CheckWrong", Texture("Group1/Check"));
		Click("Group1/ShowCorrect");
		Assert.Equal(Color.clear, Colour("Slot_dog"));
		Assert.Equal(Color.green, Colour("Slot_green"));
		Click("Group1/ShowCorrect");
		Assert.Equal(Color.red, Colour("Slot_dog"));
		Assert.Equal(Color.clear, Colour("Slot_green"));
	}

	[Fact]
	public void TheToolbarsCheckAndShowAllReachEveryCircleGroup()
	{
		StartAt(6);
		// One toolbar Check checks every group, and a wrong group locks its slots.
		Click("Slot_cat", "Slot_blue", "Toolbar/Check");
		Assert.Equal("CheckCorrect", Texture("Group0/Check"));
		Assert.Equal("CheckWrong", Texture("Group1/Check"));
		Assert.EndsWith("cannot be pressed", Do("click Slot_dog"));

		// A second toolbar Check clears the wrong result and brings back the mark colour.
		Click("Toolbar/Check");
		Assert.Equal("CheckBlue", Texture("Group1/Check"));
		Assert.Equal(new Color(0f, .4f, .8f, 1f), Colour("Slot_blue"));
		// ShowAll turns the toolbar Check off and locks the slots; pressing it again undoes both.
		Click("ShowAll");
		Assert.Equal(Color.green, Colour("Slot_green"));
		Assert.False(IsOn(UIButton.Check));
		Assert.EndsWith("cannot be pressed", Do("click Slot_dog"));
		Click("ShowAll");
		Assert.Equal(Color.clear, Colour("Slot_green"));
		Assert.True(IsOn(UIButton.Check));
		Assert.StartsWith("pressed", Do("click Slot_dog"));
	}

	[Fact]
	public void ABlankPageWithoutToolbarsHidesTheNavigationBarForItselfOnly()
	{
		StartAt(12);
		Assert.Equal("Lesson 8", Text("Title"));
		Assert.False(Get("NavigationBar").activeSelf);
		Assert.False(IsOn(UIButton.ShowAll));

		// The game loop is run after the load so the next scene can be built before the bar is
		// looked at.
		Kit.Master.LoadSceneById(13);
		GameLoop.Run(1.5f);
		Assert.True(Get("NavigationBar").activeSelf);
	}
}
