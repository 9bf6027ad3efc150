// The host's build list: each scene path with the builder that stands in for its scene file.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
	const string CB = "Assets/Scenes/WHO/CB/";

	public static readonly (string path, Action build)[] BuildList =
	{
		("Assets/Scenes/Main.unity", MainScene.Build),
		("Assets/Scenes/WHO/Start.unity", ModuleScenes.Start),
		("Assets/Scenes/WHO/Menu.unity", ModuleScenes.Menu),
		(CB + "Lessons_1-5.unity", () => ModuleScenes.LessonPage(1, 4, 0, 1, 2, 3, 4)),
		(CB + "Lessons_1-5-Pages/Lesson1.unity", ModuleScenes.BuildASentence),
		(CB + "Lessons_1-5-Pages/Lesson2.unity", ModuleScenes.SnakeSearch),
		(CB + "Lessons_1-5-Pages/Lesson3.unity", ModuleScenes.CircleTheWord),
		(CB + "Lessons_1-5-Pages/Lesson4.unity", ModuleScenes.Quiz),
		(CB + "Lessons_1-5-Pages/Lesson5.unity", ModuleScenes.PlaceInCorrectOrder),
		(CB + "Lessons_6-10.unity", () => ModuleScenes.LessonPage(6, 10, 0, 1, 2, 5)),
		(CB + "Lessons_6-10-Pages/Lesson6.unity", ModuleScenes.SpokenText),
		(CB + "Lessons_6-10-Pages/Lesson7.unity", ModuleScenes.Glossary),
		(CB + "Lessons_6-10-Pages/Lesson8.unity", () => ModuleScenes.BlankPage("Lesson 8", true, false)),
		(CB + "Lessons_6-10-Pages/Lesson9.unity", ModuleScenes.Score),
		(CB + "Lessons_11-15.unity", () => ModuleScenes.LessonPage(11, 15, 0)),
		(CB + "Lessons_11-15-Pages/Lesson11.unity", () => ModuleScenes.BlankPage("Lesson 11", false, true)),
		("Assets/Scenes/WHO/WB/Lessons_1-5.unity", () => ModuleScenes.LessonPage(1, 17, 0)),
		("Assets/Scenes/WHO/WB/Lessons_1-5-Pages/Lesson1.unity", () => ModuleScenes.BlankPage("WB Lesson 1", false, true)),
	};

	/// <summary>
	/// Starts the game as the engine does: the main scene loads, and its GameStarter loads the
	/// first module.
	/// </summary>
	public static void StartGame()
	{
		SceneManager.SetBuildList(BuildList);
		SceneManager.LoadScene(0);
		GameLoop.Run(0.1f);
	}
}
