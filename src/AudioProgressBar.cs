using UnityEngine;

/// <summary>
/// The bar that fills as the module's audio plays.
/// </summary>
public class AudioProgressBar : MonoBehaviour
{
	public void PauseAudioBar()
	{
		LeanTween.cancel(gameObject);
	}
}
