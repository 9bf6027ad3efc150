using UnityEngine.UI;

/// <summary>
/// A graphic that draws nothing and only takes presses.
/// </summary>
public class NonDrawingGraphic : Graphic
{
}
