using UnityEngine;

/// <summary>
/// The module's own audio, which GameMaster pauses and stops.
/// </summary>
public class SAMaster : MonoBehaviour
{
	public GameMaster gameMaster;
	public AudioSource moduleAudio;

	public void PauseMedia()
	{
		moduleAudio.Pause();
	}

	public void StopMedia()
	{
		moduleAudio.Stop();
	}

	public void StopTheCurrentSACoroutine()
	{
		StopAllCoroutines();
	}
}
