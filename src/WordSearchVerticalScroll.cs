using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Moves the scrollbar by a fixed AddValue per wheel event, clamped to 0..1.
/// </summary>
public class WordSearchVerticalScroll : MonoBehaviour, IScrollHandler 
{
	public float AddValue = 0.01f;

	public Scrollbar scrollbar;

	public void OnScroll(PointerEventData eventData)
	{
		if(eventData.scrollDelta.y > 0) //we are moving up
		{
			// Clamps to 1 rather than stepping past the top.
			if(scrollbar.value > 1f - AddValue) //to stop going past the top of the scrollbar
			{
				 scrollbar.value = 1;
			}
			else
			{
				scrollbar.value += AddValue;
			}
		}
		else //we are moving down
		{
			// Clamps to 0 rather than going below the bottom.
			if(scrollbar.value < AddValue)
			{
				scrollbar.value = 0f;
			}
			else
			{
				scrollbar.value -= AddValue;
			}
		}
	}
}
