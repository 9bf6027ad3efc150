using System.Collections;
using UnityEngine;

/// <summary>
/// The whiteboard's zoom and toolbar tasks around each module load.
/// </summary>
public class WhiteboardInteraction : MonoBehaviour
{
	const float zoomStepScale = 1.5f;

	public int zoomStepCounter;
	public WhiteboardControls whiteboardControls;

	/// <summary>
	/// The zoom step of + and -: from step 0 the loaded module's canvas zooms in one step, from
	/// step 1 back to its first scale; either way + and - swap which can be pressed.
	/// </summary>
	public void ZoomPanelAction()
	{
		Transform canvas = SceneDetails.GameCanvas.transform;
		if (zoomStepCounter == 0)
		{
			canvas.localScale *= zoomStepScale;
			zoomStepCounter = 1;
		}
		else
		{
			canvas.localScale /= zoomStepScale;
			zoomStepCounter = 0;
		}
		whiteboardControls.TogglePlusMinnusButtons();
	}

	/// <summary>
	/// Slides the zoom panel down before a module loads; that also resets the zoom.
	/// </summary>
	public void ResetZoomPanel()
	{
		if (whiteboardControls.isZoomPanelVisable)
			whiteboardControls.ToggleZoomPanel();
	}

	/// <summary>
	/// Shows the whiteboard toolbar where the page enables it; inside a task the panel follows the
	/// learner's setting (0 expanded), elsewhere it is closed.
	/// </summary>
	public void WhiteBoardToolBarTasks()
	{
		WhiteBoardToolBarController toolBar = GetComponent<WhiteBoardToolBarController>();
		toolBar.toggleWhiteboardSocket.SetActive(SceneDetails.pageManager.enableWhiteboardBar);

		bool shouldBeVisible = SceneDetails.isSceneATask && PlayerPrefs.GetInt("WhiteboardToolBarMinimized", 1) == 0;
		if (shouldBeVisible != SceneDetails.isWhiteboardPanelVisible)
		{
			toolBar.ToggleWhiteboardPanel();
			MyUIToggleWhiteBoardButton arrow = toolBar.toggleWhiteboardSocket.transform.GetChild(0).GetComponent<MyUIToggleWhiteBoardButton>();
			if (shouldBeVisible)
				arrow.RotateButtonTo180();
			else
				arrow.RotateButtonToZero();
		}
	}

	/// <summary>
	/// The last step of every load: waits for the fade out, then accepts the next load.
	/// </summary>
	public IEnumerator ExecuteTasksForNewScene()
	{
		yield return new WaitForSeconds(0.4f);
		SceneDetails.loadingPageComplete = true;
	}
}
