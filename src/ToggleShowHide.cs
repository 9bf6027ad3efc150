using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A word list column button (ID 0 English, otherwise Greek) that shows or hides the whole column.
/// </summary>
public class ToggleShowHide : MonoBehaviour, IPointerDownHandler
{
	public int ID;
	public bool isShow;
	public Image imageComponent;
	public Sprite toggleShow;
	public Sprite toggleHide;
	public WordListManager wordListManager;

	public void OnPointerDown(PointerEventData eventData)
	{
		isShow = !isShow;
		imageComponent.sprite = isShow ? toggleShow : toggleHide;
		wordListManager.ShowAndHideAll(this);
	}
}
