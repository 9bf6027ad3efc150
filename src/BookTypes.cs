/// <summary>
/// The two books, named as their scene folders.
/// </summary>
public enum BookTypes
{
	CB,
	WB
}
