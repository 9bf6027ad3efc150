using UnityEngine;

/// <summary>
/// The whiteboard toolbar's arrow: it points the other way while the panel is open.
/// </summary>
public class MyUIToggleWhiteBoardButton : MonoBehaviour
{
	public void RotateButtonToZero()
	{
		transform.localEulerAngles = Vector3.zero;
	}

	public void RotateButtonTo180()
	{
		transform.localEulerAngles = new Vector3(0, 0, 180);
	}
}
