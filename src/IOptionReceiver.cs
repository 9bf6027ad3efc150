/// <summary>
/// Receives the place of the option an OptionButton stands at.
/// </summary>
public interface IOptionReceiver
{
	void ReceiveSelectedOption(int option);
}
