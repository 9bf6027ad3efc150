using UnityEngine;

/// <summary>
/// Opens and closes the whiteboard panel; toggleWhiteboardSocket's child 0 holds the arrow button.
/// </summary>
public class WhiteBoardToolBarController : MonoBehaviour
{
	public GameObject toggleWhiteboardSocket;
	public GameObject whiteboardPanel;

	public void ToggleWhiteboardPanel()
	{
		SceneDetails.isWhiteboardPanelVisible = !SceneDetails.isWhiteboardPanelVisible;
		whiteboardPanel.SetActive(SceneDetails.isWhiteboardPanelVisible);
	}

	/// <summary>
	/// At start, when the saved setting says expanded.
	/// </summary>
	public void ToggleWhiteBoardPanelFromSettings()
	{
		ToggleWhiteboardPanel();
		toggleWhiteboardSocket.transform.GetChild(0).GetComponent<MyUIToggleWhiteBoardButton>().RotateButtonTo180();
	}
}
