using UnityEngine;

/// <summary>
/// Fades a black cover in over the screen and out again; GameMaster waits 0.4 s for the fade in.
/// </summary>
public class FadeToBlackAnimation : MonoBehaviour
{
	public RectTransform blackCover;
	const float fadeTime = 0.4f;

	public void ExecuteSceneTransitionAnimationEnter()
	{
		LeanTween.alpha(blackCover, 1f, fadeTime);
	}

	public void ExecuteSceneTransitionAnimationExit()
	{
		LeanTween.alpha(blackCover, 0f, fadeTime);
	}
}
