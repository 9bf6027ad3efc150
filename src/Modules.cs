/// <summary>
/// Module types; SceneDetails.WeNeedShowAllOn treats every type above 3 as an exercise.
/// </summary>
public enum Modules
{
	Blank = 0,
	SubMenu = 1,
	ListenAndRead = 2,
	DragAndDrop = 4,
	BuildASentence = 5,
	SnakeSearch = 6,
	Circle = 7
}
