using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A show-correct button: a press flips isSelected (orange when selected, else blue) before its
/// Button's onClick handler reads it.
/// </summary>
[RequireComponent(typeof(Image))]
public class OrangeBlueToggleButton : MonoBehaviour, IPointerDownHandler
{
	public bool isSelected;
	public Color orange = new Color(1f, 0.5f, 0f, 1f);
	public Color blue = new Color(0f, 0.4f, 0.8f, 1f);

	public void OnPointerDown(PointerEventData eventData)
	{
		isSelected = !isSelected;
		GetComponent<Image>().color = isSelected ? orange : blue;
	}

	public void SetButtonColorToBlue()
	{
		GetComponent<Image>().color = blue;
	}
}
