using UI_Scripts;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Shows the finger cursor while the pointer is over this element.
/// </summary>
public class HandCursorUI : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	public void OnPointerEnter(PointerEventData eventData)
	{
		CursorControllerStatic.CursorToFinger();
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		CursorControllerStatic.CursorToDefault();
	}
}
