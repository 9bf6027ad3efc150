/// <summary>
/// Index of each toolbar button in ButtonActions.UIButtons; the toolbar child of the same name.
/// </summary>
public enum UIButton
{
	Up = 0,
	Previous = 1,
	Next = 2,
	OtherBook = 3,
	Reset = 4,
	Check = 5,
	ShowAll = 6,
	WordList = 7,
	WordSearch = 8,
	Settings = 9,
	PlayPause = 12
}
