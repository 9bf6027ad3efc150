using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A slot of the circle exercise; a press selects or clears it and tells its CircleGroup.
/// </summary>
[RequireComponent(typeof(Image))]
public class CircleTheWord : MonoBehaviour, IPointerDownHandler
{
	public bool isSelected;
	public bool isCorrect;
	public Color ValrirexBlue = new Color(0f, .4f, .8f, 1f);
	public CircleComponent circleComponent;

	public void OnPointerDown(PointerEventData eventData)
	{
		CircleGroup group = MyGroup();
		// In a one-answer group the other slots are cleared before this one is selected.
		if (!isSelected && group.thereCanBeOnlyOne)
			group.MakeAllTheSlotsClearAndUnselected();

		isSelected = !isSelected;
		GetComponent<Image>().color = isSelected ? ValrirexBlue : Color.clear;
		group.SlotClicked(this);
		circleComponent.circleLogic.SoloCheckButtonInteraction(isSelected);
	}

	CircleGroup MyGroup()
	{
		for (int i = 0; i < circleComponent.CircleGroups.Length; i++)
		{
			if (circleComponent.CircleGroups[i].Slots.Contains(this))
				return circleComponent.CircleGroups[i];
		}
		return null;
	}

	public void ShowOnlyCorrect()
	{
		GetComponent<Image>().color = isCorrect ? Color.green : Color.clear;
	}

	public void RevertToChecked()
	{
		if (isSelected)
			VisualizeResult();
		else
			SetToClear();
	}

	public void EnableSlots()
	{
		GetComponent<Image>().raycastTarget = true;
	}

	public void DissableSlots()
	{
		GetComponent<Image>().raycastTarget = false;
	}

	public void VisualizeResult()
	{
		GetComponent<Image>().color = isCorrect ? Color.green : Color.red;
	}

	public void SetToClear()
	{
		GetComponent<Image>().color = Color.clear;
	}
}
