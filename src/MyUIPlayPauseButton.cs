using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The play/pause toolbar button; its press is wired to GameMaster.PauseButtonPressed.
/// </summary>
[RequireComponent(typeof(NonDrawingGraphic))]
public class MyUIPlayPauseButton : MonoBehaviour
{
	public Image icon;
	public Sprite pausedSprite;

	public void SetButtonToToggledState()
	{
		icon.sprite = pausedSprite;
	}
}
