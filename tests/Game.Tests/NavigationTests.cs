/*
 * Tests NavigationModel's scene arithmetic on a fixed six-scene build list rather than the game's
 * own. At installs that list with empty scene bodies and loads one index. It also sets
 * SceneDetails.LoadedModulePath to that path, so both the scene manager and SceneDetails report
 * the same scene. Each expected result is a build index, or -1 where no scene qualifies.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class NavigationTests : GameTest
{
	/// <summary>
	/// Indexes 2 and 4 are pages of one folder, 3 lies a folder deeper, and 5 is the WB twin of 2.
	/// </summary>
	static readonly string[] paths =
	{
		"Assets/Scenes/Main.unity",
		"Assets/Scenes/WHO/CB/Lessons_1-5.unity",
		"Assets/Scenes/WHO/CB/Lessons_1-5-Pages/Lesson1.unity",
		"Assets/Scenes/WHO/CB/Lessons_1-5-Pages/Deeper/Task.unity",
		"Assets/Scenes/WHO/CB/Lessons_1-5-Pages/Lesson2.unity",
		"Assets/Scenes/WHO/WB/Lessons_1-5-Pages/Lesson1.unity",
	};

	static void At(int buildIndex)
	{
		// Every scene body is a no-op action, so loading runs no game code and only the path and
		// index matter.
		SceneManager.SetBuildList(Array.ConvertAll(paths, path => (path, (Action)(() => { }))));
		SceneManager.LoadScene(buildIndex);
		SceneDetails.LoadedModulePath = paths[buildIndex];
	}

	[Fact]
	public void NextTakesTheSameFolderAndDepthAndSkipsDeeperScenes()
	{
		// From index 2 the next is 4, passing over the deeper 3. Nothing follows 4, so the result
		// is -1.
		At(2);
		Assert.Equal(4, NavigationModel.GetNextScene());
		At(4);
		Assert.Equal(-1, NavigationModel.GetNextScene());
	}

	[Fact]
	public void PreviousSkipsDeeperScenesAndEndsAtTheFolderStart()
	{
		// Going back works the same way: from 4 to 2, skipping 3. Index 2 starts the folder, so it
		// gives -1.
		At(4);
		Assert.Equal(2, NavigationModel.GetPreviousScene());
		At(2);
		Assert.Equal(-1, NavigationModel.GetPreviousScene());
	}

	[Fact]
	public void GoUpCutsTheFolderAtItsDashOrGoesToTheMenu()
	{
		// From a page, going up reaches index 1, whose path is the pages folder's name cut before
		// "-Pages".
		At(2);
		Assert.Equal(1, NavigationModel.LoadGoUpScene());
		At(1);
		Assert.Equal(2, NavigationModel.LoadGoUpScene());
	}

	[Fact]
	public void TheOtherBookSwapsCBAndWBWhereThatSceneIsBuilt()
	{
		At(2);
		Assert.Equal(5, NavigationModel.GetTheOtherBookTypeScene(true));
		At(5);
		Assert.Equal(2, NavigationModel.GetTheOtherBookTypeScene(true));
		// CB Lesson2 at index 4 has no WB path in the list, so there is no other book to go to.
		At(4);
		Assert.Equal(-1, NavigationModel.GetTheOtherBookTypeScene(true));
	}

	[Fact]
	public void ShowAllIsNeededOnlyWithAnExerciseAndTaskTypesAreFound()
	{
		// A lone BlankLogic does not call for ShowAll. Adding SnakeSearchLogic to the array does,
		// and makes SnakeSearch, though not Circle, a task type that is present.
		GameObject module = new GameObject("ModuleOfTask");
		SceneDetails.moduleLogicArray = new IInteractiveModuleLogic[] { module.AddComponent<BlankLogic>() };
		Assert.False(SceneDetails.WeNeedShowAllOn());

		SceneDetails.moduleLogicArray = new IInteractiveModuleLogic[] { module.GetComponent<BlankLogic>(), module.AddComponent<SnakeSearchLogic>() };
		Assert.True(SceneDetails.WeNeedShowAllOn());
		Assert.True(SceneDetails.DoWeHaveThisTypeOfTask(Modules.SnakeSearch));
		Assert.False(SceneDetails.DoWeHaveThisTypeOfTask(Modules.Circle));
	}
}
