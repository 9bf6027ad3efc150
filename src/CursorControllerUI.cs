using UnityEngine;
using UnityEngine.UI;

namespace UI_Scripts
{
	/// <summary>
	/// The drawn cursor: the learner's chosen image, or the finger over pressable things.
	/// </summary>
	public class CursorControllerUI : MonoBehaviour
	{
		public Image cursorImage;
		public Sprite selectedCursor;
		public Sprite fingerCursor;

		public void Awake()
		{
			CursorControllerStatic.cursorControllerUI = this;
		}

		public void ResizeCursor(int size)
		{
			cursorImage.rectTransform.sizeDelta = new Vector2(size, size);
		}
	}
}
