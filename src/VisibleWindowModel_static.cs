public enum VisibleWindows
{
	Module
}

/// <summary>
/// The window the learner sees now.
/// </summary>
public static class VisibleWindowModel_static
{
	public static VisibleWindows VisibleWindow = VisibleWindows.Module;
}
