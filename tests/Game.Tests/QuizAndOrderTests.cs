/*
 * Plays three modules through clicks and waits: the grammar quiz at build index 7, the score, cash
 * and coin-swarm widgets at 13, and the step-ordering page at 8. To know which button holds the
 * right answer, the quiz tests read the quiz's shuffled index lists. The widget tests read the
 * counters' shown texts and the coins' anchored positions. Next pairs a command with a 0.1 second
 * wait, so the quiz can move to its next state before the test checks it.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuizAndOrderTests : GameTest
{
	// The place of the right answer, read through the shuffled orders.
	static int Right(QuizGrammarGame quiz)
	{
		// randomIndexListOfSentences maps wordStep to a question, and randomAnswerSequence maps
		// each button place to an answer index. The right button is the place holding
		// correctIndex: a sequence [2, 0, 1] with correctIndex 0 gives place 1. The assert
		// confirms that button shows the right answer text.
		QuizEntry entry = quiz.QuizEntries[quiz.randomIndexListOfSentences[quiz.wordStep]];
		int place = quiz.randomAnswerSequence.IndexOf(entry.correctIndex);
		Assert.Equal(entry.Answers[entry.correctIndex], quiz.AnswerText[place].text);
		return place;
	}

	static void Next(string command)
	{
		Do(command);
		Do("wait 0.1");
	}

	static QuizGrammarGame StartQuiz()
	{
		StartAt(7);
		Next("click StartButton");
		return Get<QuizGrammarGame>("Quiz");
	}

	[Fact]
	public void RightAnswersLightTheGoldAfterTheDelayBarAndWinThenStartPlaysAgain()
	{
		QuizGrammarGame quiz = StartQuiz();
		for (int round = 0; round < 3; round++)
		{
			// A right answer lights that round's gold, locks all answer buttons and moves the
			// delay bar under the pressed button.
			int place = Right(quiz);
			Do("click Answer" + place);
			Assert.True(quiz.VisualizeGold[round].activeSelf);
			Assert.Equal("Answer0 cannot be pressed", Do("click Answer0"));
			Image bar = Get<Image>("DelayBar");
			Assert.Equal(quiz.AnswerButtons[place].transform, bar.transform.parent);
			// Only the first round waits a second to see the bar part filled and then lets it run
			// out. Later rounds cut the delay short by clicking the bar.
			if (round == 0)
			{
				Do("wait 1");
				Assert.True(bar.enabled && bar.fillAmount > 0.3f && bar.fillAmount < 0.9f);
			}
			Next(round == 0 ? "wait 2" : "click DelayBar");
			Assert.False(bar.enabled);
		}
		// Three right rounds win, showing the celebration and the starting UI again.
		Assert.Equal("Well done!", quiz.endGameMessage.text);
		Assert.True(quiz.celebrationCanvas.enabled && quiz.StartingUIComponents.activeSelf);

		// Starting again clears the gold and the end message, and the question counter reads 1.
		Next("click StartButton");
		Assert.False(quiz.VisualizeGold[0].activeSelf || quiz.endGameMessage.gameObject.activeSelf);
		Assert.Equal("1", quiz.QuestionIndicator.text);
	}

	[Fact]
	public void WrongAnswersTakeLivesTheSpentPassIsReshuffledAndTheThirdWrongFails()
	{
		QuizGrammarGame quiz = StartQuiz();
		List<int> missed = new List<int>();
		// Twice a wrong button is chosen: 1 when the right one is at 0, otherwise 0. Each wrong
		// answer turns the bar red and hides one life, and the test records the missed question
		// indexes.
		for (int i = 0; i < 2; i++)
		{
			missed.Add(quiz.randomIndexListOfSentences[quiz.wordStep]);
			Do("click Answer" + (Right(quiz) == 0 ? 1 : 0));
			Assert.True(Get<Image>("DelayBar").color == Color.red);
			Next("click DelayBar");
			Assert.False(Get("Life" + i).activeSelf);
		}
		Do("click Answer" + Right(quiz));
		Next("click DelayBar");
		// When the pass ends, wordStep is back at 0 and the new order holds only the two missed
		// questions. They are compared sorted because they have been reshuffled.
		Assert.Equal(0, quiz.wordStep);
		Assert.Equal(missed.OrderBy(index => index), quiz.randomIndexListOfSentences.OrderBy(index => index));

		// A third wrong answer ends the game with "Try again!", and Life2 stays shown.
		Do("click Answer" + (Right(quiz) == 0 ? 1 : 0));
		Next("click DelayBar");
		Assert.Equal("Try again!", quiz.endGameMessage.text);
		Assert.True(Get("Life2").activeSelf);
	}

	[Fact]
	public void ScoreAndCashCountUpAndTheScoreResets()
	{
		StartAt(13);
		TMP_Text score = Get<TMP_Text>("Score");
		// The counters move over game time. Add5 shows 5 after 3.1 seconds, SetTo20 shows 20 after
		// 9.1, and CashTo300 reaches 300 after 1.9. ResetScore reaches 0 within a second, and
		// ResetScoreNow during a count also ends at 0.
		Do("click Add5");
		Do("wait 3.1");
		Assert.Equal("5", score.text);
		Do("click SetTo20");
		Do("wait 9.1");
		Assert.Equal("20", score.text);
		Do("click CashTo300");
		Do("wait 1.9");
		Assert.Equal("300", Get<TMP_Text>("Cash").text);
		Do("click ResetScore");
		Do("wait 1");
		Assert.Equal("0", score.text);
		Do("click SetTo20");
		Do("wait 0.7");
		Do("click ResetScoreNow");
		Do("wait 0.1");
		Assert.Equal("0", score.text);
	}

	[Fact]
	public void CounterStepsDownByFiftyTenAndOneAndOvershootsByAHundred()
	{
		StartAt(13);
		VisuallyIncreaseTextCounter score = Get<VisuallyIncreaseTextCounter>("Score");
		TMP_Text text = Get<TMP_Text>("Score");
		// Only changes of text are kept over 100 frames. From 120 the value drops by 50 while
		// above 50 (120, 70, 20), then by 10 (20 to 10), then by 1 down to 0. The leading 0 is the
		// text shown before the first step.
		score.currentValue = 120;
		score.Reset();
		List<string> shown = new List<string>();
		for (int i = 0; i < 100; i++)
		{
			GameLoop.Step();
			if (shown.LastOrDefault() != text.text)
				shown.Add(text.text);
		}
		Assert.Equal("0 70 20 10 9 8 7 6 5 4 3 2 1 0", string.Join(" ", shown));

		VisuallyIncreaseTextCounter cash = Get<VisuallyIncreaseTextCounter>("Cash");
		// From 50, a request for 120 ends at 150, one step of 100 rather than the target.
		cash.currentValue = 50;
		cash.CounterRequestSetTo(120);
		GameLoop.Run(2);
		Assert.Equal("150", Get<TMP_Text>("Cash").text);
	}

	[Fact]
	public void DroppedCoinsFlyAlongTheCurvesToTheirEnd()
	{
		StartAt(13);
		Do("click DropCoins");
		DK_MoveSwarmOnCurve swarm = Get<DK_MoveSwarmOnCurve>("Swarm");
		// The first path's midpoint and quarter point are checked as given. At 2.5 seconds every
		// coin is over 50 away from y 0, still in flight, and 8 seconds later all rest at (300,
		// 0).
		Assert.True(swarm.paths[0].point(0.5f) == new Vector3(0, 125, 0));
		Assert.True(swarm.paths[0].point(0.25f) == new Vector3(-93.75f, 68.75f, 0));
		Do("wait 2.5");
		Assert.All(swarm.spawn, coin => Assert.True(System.Math.Abs(At(coin).y) > 50));
		Do("wait 8");
		Assert.All(swarm.spawn, coin => Assert.True(At(coin) == new Vector2(300, 0)));
	}

	[Fact]
	public void AResizeRebuildsTheSwarmsPathsAndDisablingParksTheCoins()
	{
		StartAt(13);
		DK_MoveSwarmOnCurve swarm = Get<DK_MoveSwarmOnCurve>("Swarm");
		Do("click DropCoins");
		// Moving each curve to (-300, 50) and resizing the swarm while coins fly must rebuild the
		// paths, so the coins land at (300, 50).
		foreach (SumBezierCurves curve in swarm.curves)
			((RectTransform)curve.transform).anchoredPosition = new Vector2(-300, 50);
		((RectTransform)swarm.transform).sizeDelta = new Vector2(900, 600);
		Do("wait 10");
		Assert.All(swarm.spawn, coin => Assert.True(At(coin) == new Vector2(300, 50)));

		Do("click DropCoins");
		Do("wait 1");
		// Disabling and re-enabling the swarm mid-flight leaves every coin at inactivePosition
		// instead of the path's end.
		swarm.gameObject.SetActive(false);
		swarm.gameObject.SetActive(true);
		Do("wait 10");
		Assert.All(swarm.spawn, coin => Assert.True(At(coin) == swarm.inactivePosition));
	}

	/// <summary>
	/// Coins are UI objects, so their place is read as the RectTransform anchoredPosition.
	/// </summary>
	static Vector2 At(GameObject coin)
	{
		return ((RectTransform)coin.transform).anchoredPosition;
	}

	static string Order()
	{
		// The names of the first four children of Tiles, in sibling order, give the tile order.
		return string.Join(" ", Enumerable.Range(0, 4).Select(i => Get("Tiles").transform.GetChild(i).name));
	}

	[Fact]
	public void StepsInTheRightOrderPlayTheCelebrationAndShowContinue()
	{
		StartAt(8);
		// Clicking 4, 1, 3 and then 2 is treated here as the right order. It starts the Order
		// audio as a one-shot, and after 1.5 seconds Continue shows at full scale, PowerGrid is
		// opaque and the steps are locked.
		Do("click Step4");
		Do("click Step1");
		Do("click Step3");
		Do("click Step2");
		Assert.StartsWith("Order playing=one-shot", Do("show Order"));
		Do("wait 1.5");
		Assert.True(Get("Continue").activeSelf && Get("Continue").transform.localScale == Vector3.one);
		Assert.Equal(1f, Get<Image>("PowerGrid").color.a, 3);
		Assert.Equal("Step1 cannot be pressed", Do("click Step1"));
		Do("click Continue");
		Do("wait 1.5");
		// Continue loads the menu.
		Assert.Equal("Assets/Scenes/WHO/Menu.unity", SceneDetails.LoadedModulePath);
	}

	[Fact]
	public void TheSameTileTwiceCancelsAndTwoTilesSwapWithoutCelebratingOutOfOrder()
	{
		StartAt(8);
		// The tiles start reversed. One tile clicked twice turns green and then white again,
		// cancelling the pick, and two different tiles swap places.
		Assert.Equal("Step4 Step3 Step2 Step1", Order());
		Do("click Step2");
		Assert.True(Get<RawImage>("Step2/Picture").color == Color.green);
		Do("click Step2");
		Assert.True(Get<RawImage>("Step2/Picture").color == Color.white);
		Do("click Step4");
		Do("click Step1");
		Assert.Equal("Step1 Step3 Step2 Step4", Order());
		// An order that is still wrong shows no Continue.
		Do("wait 1.5");
		Assert.False(Get("Continue").activeSelf);
	}
}
