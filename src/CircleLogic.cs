using UnityEngine;

/// <summary>
/// The circle exercise's module logic: the toolbar's Check and Show all reach every group of its
/// CircleComponents.
/// </summary>
public class CircleLogic : MonoBehaviour, IInteractiveModuleLogic
{
	public CircleComponent[] circleComponents;
	private GameMaster gameMaster;

	/// <summary>
	/// Keeps the toolbar Check in step with the groups: off when no group has a selection, toggled
	/// when every group with one is checked.
	/// </summary>
	public void SoloCheckButtonInteraction(bool isSelected)
	{
		int numberOfGroupsActive = 0;
		int numberOfGroupsChecked = 0;
		for (int i = 0; i < circleComponents.Length; i++)
		{
			foreach (CircleGroup group in circleComponents[i].CircleGroups)
			{
				if (!group.soloCheckButton.IsDisabled())
				{
					numberOfGroupsActive++;
					if (group.soloCheckButton.isSelected)
						numberOfGroupsChecked++;
				}
			}
		}

		if (gameMaster == null)
			return;
		if (numberOfGroupsActive == 0)
		{
			ButtonActions.TurnOff(UIButton.Check);
			return;
		}
		ButtonActions.TurnOn(UIButton.Check);
		if (numberOfGroupsChecked == numberOfGroupsActive)
			ButtonActions.SilentlyToggle(UIButton.Check);
		else
			ButtonActions.SilentlyUntoggle(UIButton.Check);
	}

	/// <summary>
	/// Checking marks every group that has a selection as checked; unchecking clears the marks.
	/// Both redraw each group from its check button.
	/// </summary>
	public bool Check(bool isCheckPressed)
	{
		bool allCorrect = true;
		for (int i = 0; i < circleComponents.Length; i++)
		{
			foreach (CircleGroup group in circleComponents[i].CircleGroups)
			{
				group.soloCheckButton.isSelected = isCheckPressed && group.numberOfClickedSlots > 0;
				if (group.soloCheckButton.isSelected && !group.AreTheSelectedCorrect())
					allCorrect = false;
			}
			circleComponents[i].ShowAllUnchecked();
			if (!isCheckPressed)
				circleComponents[i].EnableAllSlots();
		}
		return isCheckPressed && allCorrect;
	}

	public void ShowAll(bool isShowAllPressed)
	{
		for (int i = 0; i < circleComponents.Length; i++)
		{
			circleComponents[i].DissableAllSlots();
			circleComponents[i].MassShowCorrectOnly();
		}
	}

	public void ReInstatePlayerSelections()
	{
		for (int i = 0; i < circleComponents.Length; i++)
		{
			circleComponents[i].DisplayBlueAndClearClickedSlots();
			circleComponents[i].EnableAllSlots();
			circleComponents[i].ShowAllUnchecked();
		}
	}

	public bool ShouldCheckReActivate()
	{
		for (int i = 0; i < circleComponents.Length; i++)
		{
			foreach (CircleGroup group in circleComponents[i].CircleGroups)
			{
				if (group.numberOfClickedSlots > 0)
					return true;
			}
		}
		return false;
	}

	public void PassGameMaster(GameMaster theGameMaster)
	{
		gameMaster = theGameMaster;
	}

	public Modules ReturnModuleType()
	{
		return Modules.Circle;
	}

	public void HideThisTask()
	{
	}
}
