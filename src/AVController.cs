using UnityEngine;
using UnityEngine.Video;

/// <summary>
/// The audio/video socket's player and its progress bar.
/// </summary>
public class AVController : MonoBehaviour
{
	public VideoPlayer videoPlayer;
	public AudioProgressBar audioProgressBar;

	public void PauseButtonPressed()
	{
		videoPlayer.Pause();
	}
}
