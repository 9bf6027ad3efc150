/*
 * Covers the spoken story colouring, the sound button, the glossary columns and the zoom panel.
 * Each test loads a module, clicks, waits game time, then compares texts, counters, scales and
 * icons. The wait lengths put each check after a colouring trigger has fired and before the next
 * one.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpokenTextGlossaryZoomTests : GameTest
{
	[Fact]
	public void TheSpeakerColoursTheStoryAtEachTriggerWhileItPlaysAndAPressAgainStopsIt()
	{
		StartAt(10);
		ColoredTextMaker story = Get<ColoredTextMaker>("Story");
		AudioSource speech = Get<AudioSource>("SpeechAudio");
		// At 0.6 seconds the first coloured string shows, and each further 0.5 seconds brings the
		// next, for three strings. The story is at 1.2 scale while speaking and back at 1, with
		// the original text, 0.8 seconds later.
		Do("click Speaker");
		Assert.True(speech.isPlaying);
		Do("wait 0.6");
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(story.coloredTextStrings[i], story.coloredTMP.text);
			Do("wait 0.5");
		}
		Assert.True(story.transform.localScale == Vector3.one * 1.2f);
		Do("wait 0.8");
		Assert.Equal(story.originalText, story.coloredTMP.text);
		Assert.True(story.transform.localScale == Vector3.one);

		// A press after 0.7 seconds stops the speech and restores the original text. It is
		// unchanged 1.2 seconds later, so no trigger fires once the speech has stopped.
		Do("click Speaker");
		Do("wait 0.7");
		Do("click Speaker");
		Assert.False(speech.isPlaying);
		Assert.Equal(story.originalText, story.coloredTMP.text);
		Do("wait 1.2");
		Assert.Equal(story.originalText, story.coloredTMP.text);
	}

	[Fact]
	public void TheSoundButtonPlaysItsLineShowingStopUntilItEndsOrIsPressedAgain()
	{
		StartAt(10);
		AudioSource line = Get<AudioSource>("FrameAudio");
		Image icon = Get<Image>("SoundButton/Icon");
		// The icon shows Stop while the line plays and Play once it ends within 1.6 seconds, or
		// once a second press stops it.
		Do("click SoundButton");
		Assert.True(line.isPlaying);
		Assert.Equal("Stop", icon.sprite.name);
		Do("wait 1.6");
		Assert.False(line.isPlaying);
		Assert.Equal("Play", icon.sprite.name);

		Do("click SoundButton");
		Do("wait 0.5");
		Do("click SoundButton");
		Assert.False(line.isPlaying);
		Assert.Equal("Play", icon.sprite.name);
	}

	[Fact]
	public void AResumeSkipsTheTriggersAlreadyPassedAndAtTheStartShowsTheOriginal()
	{
		StartAt(10);
		ColoredTextMaker story = Get<ColoredTextMaker>("Story");
		BeginColoringTextOnclick speaker = Get<BeginColoringTextOnclick>("Speaker");
		Do("click Speaker");
		Do("wait 1.1");
		// A resume at 1.1 seconds skips the triggers already passed. The counter is 2, the second
		// string shows at once and the third follows 0.45 seconds later.
		speaker.BeginColoring(true);
		Assert.Equal(2, story.counter);
		Assert.Equal(story.coloredTextStrings[1], story.coloredTMP.text);
		Do("wait 0.45");
		Assert.Equal(story.coloredTextStrings[2], story.coloredTMP.text);

		// Playing the speech again puts it at its start, so a resume sets the counter to 0 and
		// shows the original text until the first trigger at 0.6 seconds.
		Get<AudioSource>("SpeechAudio").Play();
		speaker.BeginColoring(true);
		Assert.Equal(0, story.counter);
		Assert.Equal(story.originalText, story.coloredTMP.text);
		Do("wait 0.6");
		Assert.Equal(story.coloredTextStrings[0], story.coloredTMP.text);
	}

	[Fact]
	public void TheGlossaryNumbersTheFirstLessonsLinesAndTheLessonButtonsLeaveThem()
	{
		// Whichever lesson button is pressed, the columns keep the first lesson's numbering: 1 to
		// 3, then 4 to 6.
		StartAt(11);
		GlosaryController glossary = Get<GlosaryController>("Glossary");
		for (int i = 1; i <= 3; i++)
		{
			Do("click Glossary/LessonButtons/Lesson" + i);
			Assert.Equal("1\n2\n3\n", glossary.Column1.text);
			Assert.Equal("4\n5\n6\n", glossary.Column2.text);
		}
	}

	[Fact]
	public void TheFirstGlossaryColumnTakesTheOddLine()
	{
		StartAt(11);
		GlosaryController glossary = Get<GlosaryController>("Glossary");
		// Seven lines split four and three, with the odd line going to the first column.
		glossary.GlossaryLessonTexts[0] = new TextAsset("a\nb\nc\nd\ne\nf\ng");
		glossary.Start();
		Assert.Equal("1\n2\n3\n4\n", glossary.Column1.text);
		Assert.Equal("5\n6\n7\n", glossary.Column2.text);
	}

	[Fact]
	public void TheZoomButtonSlidesThePanelUpByHalfItsHeightAndPlusAndMinusZoomTheModule()
	{
		StartGame();
		// ZoomButton takes no press until the Arrow opens the whiteboard panel. The zoom panel
		// then slides from y -100 to 0 in 0.6 seconds and back on the next press.
		Assert.Equal("ZoomButton cannot be pressed", Do("click ZoomButton"));
		Do("click Arrow");
		RectTransform panel = (RectTransform)Get("ZoomPanel").transform;
		Do("click ZoomButton");
		Do("wait 0.6");
		Assert.Equal(0f, panel.anchoredPosition.y, 2);
		// One ZoomIn step scales Game_canvas to 1.5 and disables ZoomIn. ZoomOut returns the scale
		// to 1 and disables itself.
		Do("click ZoomIn");
		Assert.True(Get("Game_canvas").transform.localScale == Vector3.one * 1.5f);
		Assert.True(!Get<Button>("ZoomIn").interactable && Get<Button>("ZoomOut").interactable);
		Do("click ZoomOut");
		Assert.True(Get("Game_canvas").transform.localScale == Vector3.one);
		Assert.True(Get<Button>("ZoomIn").interactable && !Get<Button>("ZoomOut").interactable);
		Do("click ZoomButton");
		Do("wait 0.6");
		Assert.Equal(-100f, panel.anchoredPosition.y, 2);
	}

	[Fact]
	public void TheZoomIsUndoneWhenThePanelClosesAndBeforeAModuleLoads()
	{
		StartAt(4);
		WhiteboardInteraction zoom = Kit.Master.GetComponent<WhiteboardInteraction>();
		Do("click Arrow");
		Do("click ZoomButton");
		Do("click ZoomIn");
		// Closing the panel undoes the zoom: the step counter is 0, the scale is 1 and the buttons
		// are back in their start state.
		Do("click ZoomButton");
		Assert.Equal(0, zoom.zoomStepCounter);
		Assert.True(Get("Game_canvas").transform.localScale == Vector3.one);
		Assert.True(Get<Button>("ZoomIn").interactable && !Get<Button>("ZoomOut").interactable);

		Do("click ZoomButton");
		Do("click ZoomIn");
		// Next loads Lesson2 while zoomed. The load clears the zoom and hides the zoom panel.
		Do("click Next");
		Do("wait 1.5");
		Assert.Equal(0, zoom.zoomStepCounter);
		Assert.False(zoom.whiteboardControls.isZoomPanelVisable);
		Assert.EndsWith("Lesson2.unity", SceneDetails.LoadedModulePath);
		Assert.True(Get("Game_canvas").transform.localScale == Vector3.one);
	}
}
