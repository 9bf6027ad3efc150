using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's start: loads the first, non-exercise module (build index 1) beside the main scene.
/// Every later load goes through GameMaster, which unloads the path recorded here.
/// </summary>
public class GameStarter : MonoBehaviour
{
	const int firstModuleBuildIndex = 1;

	public void Start()
	{
		SceneManager.LoadSceneAsync(firstModuleBuildIndex, LoadSceneMode.Additive);
		SceneDetails.LoadedModulePath = SceneUtility.GetScenePathByBuildIndex(firstModuleBuildIndex);
	}
}
