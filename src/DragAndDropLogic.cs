using UnityEngine;

/// <summary>
/// The drag-and-drop exercise's logic; only its tap-tap mode is set from the settings.
/// </summary>
public class DragAndDropLogic : MonoBehaviour
{
	public bool isTapTap = true;
}
