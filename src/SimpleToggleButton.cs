using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Shows or hides one text of its word list row: the English as child 0, the Greek otherwise.
/// </summary>
[RequireComponent(typeof(Image))]
public class SimpleToggleButton : MonoBehaviour, IPointerDownHandler
{
	public bool isPressed;
	public Sprite visibleSprite;
	public Sprite hiddenSprite;

	public void SetToVisible()
	{
		GetComponent<Image>().sprite = visibleSprite;
	}

	public void SetToHidden()
	{
		GetComponent<Image>().sprite = hiddenSprite;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		isPressed = !isPressed;
		WordListComponent row = transform.parent.GetComponent<WordListComponent>();
		bool isEnglish = transform.GetSiblingIndex() == 0;

		if (isPressed)
		{
			SetToVisible();
			if (isEnglish) row.ShowEnglishText(); else row.ShowGreekText();
		}
		else
		{
			SetToHidden();
			if (isEnglish) row.HideEnglishText(); else row.HideGreekText();
		}
	}
}
