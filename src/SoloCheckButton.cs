using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An exercise's own check button: gray (nothing to check, not pressable), blue (ready), correct
/// or wrong. Its press is wired to the exercise's handler, which flips isSelected.
/// </summary>
public class SoloCheckButton : MonoBehaviour
{
	public bool isSelected;
	public RawImage myImage;
	public Texture Gray;
	public Texture Blue;
	public Texture Correct;
	public Texture Wrong;

	public void ChangeToCheckGray()
	{
		SetTexture(Gray);
	}

	public void ChangeToCheckBlue()
	{
		SetTexture(Blue);
	}

	public void ChangeToCorrect()
	{
		SetTexture(Correct);
	}

	public void ChangeToWrong()
	{
		SetTexture(Wrong);
	}

	public bool IsDisabled()
	{
		return myImage.texture == Gray;
	}

	public void EnableSmallButton()
	{
		ChangeToCheckBlue();
	}

	void SetTexture(Texture texture)
	{
		myImage.texture = texture;
		myImage.raycastTarget = texture != Gray;
	}
}
