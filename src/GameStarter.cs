using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's start: loads the first, non-exercise module (build index 1) beside the main scene
/// and records its path, module logic and Game_canvas. Every later load goes through GameMaster,
/// which unloads the path recorded here.
/// </summary>
public class GameStarter : MonoBehaviour
{
	const int firstModuleBuildIndex = 1;

	public IEnumerator Start()
	{
		SceneDetails.LoadedModulePath = SceneUtility.GetScenePathByBuildIndex(firstModuleBuildIndex);
		yield return SceneManager.LoadSceneAsync(firstModuleBuildIndex, LoadSceneMode.Additive);
		SceneDetails.moduleLogicArray = FindFirstObjectByType<PageManager>().ModuleOfTask.GetComponents<IInteractiveModuleLogic>();
		foreach (GameObject root in SceneManager.GetSceneByBuildIndex(firstModuleBuildIndex).GetRootGameObjects())
		{
			if (root.name == "Game_canvas")
				SceneDetails.GameCanvas = root.GetComponent<Canvas>();
		}
	}
}
