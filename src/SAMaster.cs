using UnityEngine;

/// <summary>
/// The module's own audio, which GameMaster pauses and stops; a pause also holds the colouring of
/// the module's texts where it is.
/// </summary>
public class SAMaster : MonoBehaviour
{
	public GameMaster gameMaster;
	public AudioSource moduleAudio;
	public ColoredTextMaker[] coloredTextMakers;

	public void PauseMedia()
	{
		moduleAudio.Pause();
		foreach (ColoredTextMaker coloredTextMaker in coloredTextMakers)
			coloredTextMaker.PauseText();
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
