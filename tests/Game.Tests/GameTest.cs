using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty engine with the game's static state as a new process has it, and
/// drives the game with the Player's own commands and scenes.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		GameLoop.Reset();
		PlayerPrefs.FilePath = null;
		PlayerPrefs.DeleteAll();
		SceneDetails.lessonBuildIndex = 1;
		SceneDetails.CurrentSceneBuildIndex = -1;
		SceneDetails.TaskIndex = -1;
		SceneDetails.TaskCount = 0;
		SceneDetails.LoadedModulePath = null;
		SceneDetails.isSceneATask = false;
		SceneDetails.loadingPageComplete = true;
		SceneDetails.moduleLogicArray = null;
		SceneDetails.soundManager = null;
		SceneDetails.pageManager = null;
		SceneDetails.isWhiteboardPanelVisible = false;
		SceneDetails.isWhiteboardPanelSelectedToBeVisible = false;
	}

	/// <summary>
	/// Starts the game as the Player does and waits until the first module is shown.
	/// </summary>
	protected static void StartGame()
	{
		Scenes.StartGame();
		GameLoop.Run(0.5f);
	}

	/// <summary>
	/// Starts the game and goes to a module through GameMaster, waiting for the load to end.
	/// </summary>
	protected static void StartAt(int buildIndex)
	{
		StartGame();
		Kit.Master.LoadSceneById(buildIndex);
		GameLoop.Run(1.5f);
	}

	/// <summary>
	/// One Player command, then one frame, as the Player runs it.
	/// </summary>
	protected static string Do(string command)
	{
		string result = Program.Run(command);
		GameLoop.Step();
		return result;
	}

	protected static GameObject Get(string path)
	{
		return Program.Find(path);
	}

	protected static T Get<T>(string path)
	{
		return Program.Find(path).GetComponent<T>();
	}

	protected static string Text(string path)
	{
		return Get<TMPro.TMP_Text>(path).text;
	}

	protected static bool Toggled(UIButton button)
	{
		return ButtonActions.UIButtons[(int)button].GetComponent<MyUIToggle>().isToggled;
	}

	protected static bool IsOn(UIButton button)
	{
		return ButtonActions.UIButtons[(int)button].GetComponent<MyUIToggle>().isOn;
	}
}
