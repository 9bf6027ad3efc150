/*
 * Drives the word-list and word-search screens through the shared GameTest helpers (StartAt,
 * StartGame, Do, Get, IsOn) and checks the text, visibility, colours and layout they produce. Each
 * test starts a fresh game at a scene, issues scripted clicks, typing, pointing, scrolling and
 * waits, then asserts on named objects. Search results are read from "Block" text objects, whose
 * TextMeshPro link tags give one link per listed entry.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WordListAndSearchTests : GameTest
{
	static string Block(int i = 0)
	{
		return Get<TMP_Text>("Block" + i).text;
	}

	/// <summary>
	/// Counts the link tags TextMeshPro parsed in the block, which equals the number of entries
	/// listed there.
	/// </summary>
	static int Links(int i = 0)
	{
		return Get<TMP_Text>("Block" + i).textInfo.linkCount;
	}

	/// <summary>
	/// activeInHierarchy is false when the object or any of its parents is inactive, so this covers
	/// hidden rows and hidden parent windows.
	/// </summary>
	static bool Shown(string path)
	{
		return Get(path).activeInHierarchy;
	}

	[Fact]
	public void ALessonButtonPicksItsListAndRowAndColumnButtonsShowOrHideTexts()
	{
		StartAt(3);
		// The wait gives the lesson time to load before the WordList toolbar button is checked.
		Do("click Lesson2");
		Do("wait 1.5");
		Assert.True(IsOn(UIButton.WordList));
		Do("click Toolbar/WordList");
		Assert.Equal("apple", Get<TMP_Text>("Row0/EnglishText").text);
		Assert.False(Shown("Row0/GreekText"));
		// Only four rows are filled for this lesson, so the fifth row stays hidden.
		Assert.False(Shown("Row4"));

		Do("click Row1/EnglishButton");
		Do("click Row2/GreekButton");
		Assert.False(Shown("Row1/EnglishText"));
		Assert.Equal("σκύλος", Get<TMP_Text>("Row2/GreekText").text);
		Assert.True(Shown("Row2/GreekText"));
		Assert.False(Shown("Row3/GreekText"));

		// The column toggles act on every row at once, overriding the per-row buttons clicked
		// above.
		Do("click GreekToggle");
		Do("click EnglishToggle");
		Assert.True(Enumerable.Range(0, 4).All(i => Shown("Row" + i + "/GreekText") && !Shown("Row" + i + "/EnglishText")));
	}

	[Fact]
	public void ALineWithoutOrWithMoreSeparatorsKeepsTheRowsInStep()
	{
		StartAt(3);
		// The first line has no separator, so its row gets an empty Greek text; fields beyond the
		// second are joined to the Greek text with "=".
		Kit.Master.wordSearchManager.wordListManager.wordsData.EnglishGreekTextLessonList[0] = new TextAsset("Colours\nred$κόκκινο$x$y\nblue$μπλε\n");
		Do("click Lesson1");
		Do("wait 1.5");
		Do("click Toolbar/WordList");
		Assert.Equal("", Get<TMP_Text>("Row0/GreekText").text);
		Assert.Equal("κόκκινο=x=y", Get<TMP_Text>("Row1/GreekText").text);
		Assert.Equal("μπλε", Get<TMP_Text>("Row2/GreekText").text);

		Do("click Toolbar/WordSearch");
		Do("click LessonTab");
		Do("click Units/Unit1");
		Do("click LessonButtons/Lesson1");
		// In the lesson tab every line of the asset, including the heading, becomes a numbered
		// link starting at 1.
		Assert.Equal("<link=1>Colours</link>\n<link=2>red</link>\n<link=3>blue</link>\n", Block());
	}

	[Fact]
	public void LessonPagesOffsetTheirListsAndOnlyAnotherLessonRebuildsTheRows()
	{
		StartAt(9);
		Do("click Lesson6");
		Do("wait 1.5");
		Do("click Toolbar/WordList");
		TMP_Text first = Get<TMP_Text>("Row0/EnglishText");
		Assert.Equal("school", first.text);
		first.text = "kept";
		// Closing and reopening the same lesson's list leaves the edited text in place, showing
		// the rows are not rebuilt.
		Do("click Toolbar/WordList");
		Do("click Toolbar/WordList");
		Assert.Equal("kept", first.text);

		Kit.Master.LoadSceneById(14);
		GameLoop.Run(1.5f);
		Do("click Lesson11");
		Do("wait 1.5");
		Do("click Toolbar/WordList");
		// The same Row0 object now shows the new lesson's first word, so loading a different
		// lesson rewrites the existing rows.
		Assert.Equal("big", first.text);
		Assert.Equal("πολύ=πάρα πολύ", Get<TMP_Text>("Row2/GreekText").text);

		Kit.Master.LoadSceneById(9);
		GameLoop.Run(1.5f);
		Do("click Lesson9");
		// Lesson9 in scene 9 does not switch the WordList button on.
		Assert.False(IsOn(UIButton.WordList));
	}

	[Fact]
	public void TypingListsTheEntriesThatContainTheText()
	{
		StartGame();
		Do("click Toolbar/WordSearch");
		Assert.Equal(44, Links());
		// Upper-case "OO" still matches lower-case words, and the straight apostrophe typed next
		// matches the curly one in "don’t".
		Do("type Input OO");
		Assert.Equal("<link=1>book</link>\n<link=2>goodbye</link>\n<link=3>moon</link>\n<link=4>school</link>\n", Block());
		Do("type Input don't");
		Assert.Equal("<link=1>don’t</link>\n", Block());
		Do("type Input be");
		Assert.Equal("<link=1>(to) be</link>\n", Block());
		Do("type Input zzz");
		Assert.Equal("<color=red> No words found containing </color>zzz", Block());
		// Clearing the input brings back the full list of 44 entries.
		Do("type Input ");
		Assert.Equal(44, Links());
	}

	[Fact]
	public void ALetterListsTheWordsThatStartWithIt()
	{
		StartGame();
		Do("click Toolbar/WordSearch");
		Do("click AlphabetTab");
		Do("click Alphabet/T");
		Assert.Equal("<link=1>teacher</link>\n<link=2>ten</link>\n<link=3>three</link>\n<link=4>two</link>\n", Block());
		Do("click Alphabet/B");
		// "(to) be" is listed under B, so a leading "(to) " is skipped when matching the first
		// letter.
		Assert.StartsWith("<link=1>(to) be</link>\n<link=2>big</link>", Block());
		Assert.Equal(Color.white, Get<TMP_Text>("Alphabet/T").color);
		// The chosen letter turns orange while the one picked before returns to white.
		Assert.Equal(new Color(1f, 0.5f, 0f, 1f), Get<TMP_Text>("Alphabet/B").color);
		Do("click Alphabet/Q");
		Assert.False(Shown("Container/Block0"));
	}

	[Fact]
	public void AUnitAndALessonListThatLessonUnderItsLabel()
	{
		StartGame();
		Do("click Toolbar/WordSearch");
		Do("click LessonTab");
		Assert.False(Shown("WordSearchWindow/ScrollArea"));
		Do("click Units/Unit2");
		Do("click LessonButtons/Lesson1");
		// The first lesson button of the second unit is labelled "Lesson 6".
		Assert.Equal("Lesson 6", Get<TMP_Text>("LessonLabel").text);
		Assert.Equal("<link=1>school</link>\n<link=2>teacher</link>\n<link=3>desk</link>\n", Block());
		Assert.False(Shown("LessonButtons"));
		Assert.True(Shown("WordSearchWindow/ScrollArea"));
	}

	[Fact]
	public void PointingColoursAWordBlueAndClickingShowsItsEntry()
	{
		StartGame();
		Do("click Toolbar/WordSearch");
		Do("type Input o");
		// Points at character index 2 of the block; after 0.3 s the third link, "book", is
		// coloured blue and the cursor becomes the finger sprite.
		Do("point Block0 2");
		Do("wait 0.3");
		Assert.Contains("<color=blue><link=3>book", Block());
		Assert.Equal("Finger", Get<Image>("CursorCanvas/Cursor").sprite.name);

		Do("click Block0");
		Assert.Equal("book", Get<TMP_Text>("WordSearchWindow/English").text);
		Assert.Equal("βιβλίο", Get<TMP_Text>("WordSearchWindow/Greek").text);
		Assert.Equal("Lesson 1", Get<TMP_Text>("WordSearchWindow/Lesson").text);
		// The clicked entry stays green after its details are shown.
		Assert.Contains("<color=#009900><link=3>book", Block());

		Do("point Block0 7");
		Do("wait 0.3");
		Assert.Contains("<color=blue><link=8>goodbye", Block());
		Do("leave Block0");
		Do("wait 0.3");
		// Leaving the block clears the hover colour and restores the default cursor sprite.
		Assert.DoesNotContain("<color=blue>", Block());
		Assert.Equal("Cursor4", Get<Image>("CursorCanvas/Cursor").sprite.name);
	}

	[Fact]
	public void EachTabResetsItsOwnPart()
	{
		StartGame();
		Do("click Toolbar/WordSearch");
		Do("type Input o");
		Do("point Block0 2");
		Do("wait 0.3");
		Do("click Block0");
		Do("click AlphabetTab");
		Assert.Equal("", Get<TMP_Text>("WordSearchWindow/English").text);
		Assert.False(Shown("Container/Block0"));

		Do("click Alphabet/T");
		Do("click LessonTab");
		Assert.False(Shown("WordSearchWindow/ScrollArea"));
		Do("click AlphabetTab");
		Assert.True(Shown("WordSearchWindow/ScrollArea"));
		Assert.Equal(Color.white, Get<TMP_Text>("Alphabet/T").color);

		Do("click SearchTab");
		Assert.Equal("", Get<TMP_InputField>("Input").text);
		Assert.Equal(44, Links());
	}

	[Fact]
	public void TheWheelMovesTheScrollbarAndStopsAtEitherEnd()
	{
		StartGame();
		Do("click Toolbar/WordSearch");
		Scrollbar bar = Get<Scrollbar>("ScrollBar");
		Do("scroll Block0 down");
		// One wheel step moves the bar by 0.01, and the value is clamped to 1 at the top and to 0
		// from 0.005 at the bottom.
		Assert.Equal(0.99f, bar.value, 4);
		Do("scroll Block0 up");
		Do("scroll Block0 up");
		Assert.Equal(1f, bar.value);
		bar.value = 0.005f;
		Do("scroll Block0 down");
		Assert.Equal(0f, bar.value);
	}

	[Fact]
	public void LettersStopAtTheFirstGapAndBlocksHoldAHundredEntriesEach()
	{
		StartGame();
		WordSearchManager manager = Kit.Master.wordSearchManager;
		// "bee" follows "cow", so listing under B stops at the first non-B entry and skips it. The
		// 147 "x" entries fill block 0 with 100 and block 1 with 47.
		manager.CompleteWordList = new TextAsset("bat$a$L\ncow$a$L\nbee$a$L\n" + string.Concat(Enumerable.Range(0, 147).Select(i => "x" + i + "$a$L\n")));
		manager.LoadCompleteMasterList();
		Do("click Toolbar/WordSearch");
		Do("click AlphabetTab");
		Do("click Alphabet/B");
		Assert.Equal("<link=1>bat</link>\n", Block());

		Do("click SearchTab");
		Do("type Input x");
		Do("wait 0.2");
		Assert.Equal(100, Links(0));
		Assert.Equal(47, Links(1));
		// Link numbers continue across blocks, so block 1 starts at 101.
		Assert.StartsWith("<link=101>x100</link>", Block(1));
		Assert.False(Shown("Block2"));
		// Both expected values fit 30 units per entry plus 10: block 1 sits at -(100 × 30 + 10) =
		// -3010, and the container is 147 × 30 + 10 = 4420 tall.
		Assert.Equal(-3010f, ((RectTransform)Get("Block1").transform).anchoredPosition.y);
		Assert.Equal(4420f, manager.WordSearch_Container.sizeDelta.y);
	}
}
