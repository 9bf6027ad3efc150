/// <summary>
/// The learner's settings that SettingsManager.ChangeInIWBSettings saves.
/// </summary>
public enum IWBSettings
{
	DragAndDropisTapTap,
	WhiteboardMenuMinimized,
	ScrollSpeed,
	Volume,
	Pitch,
	CursorSize,
	CursorIndex,
	MainMenuMusic
}
