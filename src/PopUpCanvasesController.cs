using UnityEngine;

/// <summary>
/// The pop-up windows (word list, word search) that close when a module loads.
/// </summary>
public class PopUpCanvasesController : MonoBehaviour
{
	public GameObject[] secondaryWindows;

	public void CloseSecondaryWindows()
	{
		for (int i = 0; i < secondaryWindows.Length; i++)
		{
			secondaryWindows[i].SetActive(false);
		}
		ButtonActions.SilentlyUntoggle(UIButton.WordList);
		ButtonActions.SilentlyUntoggle(UIButton.WordSearch);
	}
}
