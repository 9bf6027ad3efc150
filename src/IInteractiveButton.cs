/// <summary>
/// A toolbar button: on or off (pressable or not), and toggled or not.
/// </summary>
public interface IInteractiveButton
{
	bool isToggleOn();
	bool isButtonOn();
	void TurnOnButton();
	/// <summary>
	/// Makes the button unpressable; its toggled state is kept.
	/// </summary>
	void TurnOffButton();
	void SetToggled(bool toggled);
}
