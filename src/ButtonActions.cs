using UnityEngine;

/// <summary>
/// The toolbar buttons, indexed by UIButton, and what the modules may do to them.
/// </summary>
public static class ButtonActions
{
	public static GameObject[] UIButtons;

	static IInteractiveButton Button(UIButton button)
	{
		return UIButtons[(int)button].GetComponent<IInteractiveButton>();
	}

	public static void TurnOn(UIButton button)
	{
		Button(button).TurnOnButton();
	}

	public static void TurnOff(UIButton button)
	{
		Button(button).TurnOffButton();
	}

	/// <summary>
	/// Shows the button toggled without running its action.
	/// </summary>
	public static void SilentlyToggle(UIButton button)
	{
		Button(button).SetToggled(true);
	}

	public static void SilentlyUntoggle(UIButton button)
	{
		Button(button).SetToggled(false);
	}

	public static void ActivateOrDeactivateButton(UIButton button)
	{
		if (Button(button).isButtonOn())
			TurnOff(button);
		else
			TurnOn(button);
	}
}
