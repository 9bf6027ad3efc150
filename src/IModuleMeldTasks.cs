/// <summary>
/// Marks a module logic whose tasks can be melded; no caller needs a member of it.
/// </summary>
public interface IModuleMeldTasks
{
}
