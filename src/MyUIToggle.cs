using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A toolbar button. Pressed while on, it flips isToggled before its Button's onClick action runs;
/// while off its image takes no presses. Colours come from the toolbar's InteractionGroupInfo.
/// </summary>
[RequireComponent(typeof(Image))]
public class MyUIToggle : MonoBehaviour, IInteractiveButton, IPointerDownHandler
{
	public InteractionGroupInfo info;
	public bool isOn = true;
	public bool isToggled;

	public void Awake()
	{
		Draw();
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		isToggled = !isToggled;
		Draw();
	}

	public bool isToggleOn()
	{
		return isToggled;
	}

	public bool isButtonOn()
	{
		return isOn;
	}

	public void TurnOnButton()
	{
		isOn = true;
		Draw();
	}

	public void TurnOffButton()
	{
		isOn = false;
		Draw();
	}

	public void SetToggled(bool toggled)
	{
		isToggled = toggled;
		Draw();
	}

	void Draw()
	{
		Image buttonImage = GetComponent<Image>();
		buttonImage.raycastTarget = isOn;
		if (!isOn)
			buttonImage.color = info.disabledButtonColor;
		else if (isToggled)
			buttonImage.color = info.toggledButtonColor;
		else
			buttonImage.color = info.normalButtonColor;
	}
}
