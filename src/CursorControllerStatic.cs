using UnityEngine;

namespace UI_Scripts
{
	/// <summary>
	/// Lets any script change the drawn cursor of the main scene's CursorControllerUI.
	/// </summary>
	public static class CursorControllerStatic
	{
		internal static CursorControllerUI cursorControllerUI;

		public static void SetSelectedCursor(Sprite cursor)
		{
			cursorControllerUI.selectedCursor = cursor;
			cursorControllerUI.cursorImage.sprite = cursor;
		}

		public static void CursorToFinger()
		{
			cursorControllerUI.cursorImage.sprite = cursorControllerUI.fingerCursor;
		}

		public static void CursorToDefault()
		{
			cursorControllerUI.cursorImage.sprite = cursorControllerUI.selectedCursor;
		}
	}
}
