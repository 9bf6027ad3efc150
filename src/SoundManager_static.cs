using UnityEngine;

/// <summary>
/// Plays the sound effects of the main scene's InteractionGroupInfo: its audioSource plays the
/// effects (Sounds[0] correct, Sounds[1] wrong) and the AudioSource on its own object the music.
/// </summary>
public static class SoundManager_static
{
	static InteractionGroupInfo info;

	static InteractionGroupInfo Info
	{
		get
		{
			if (!info)
				info = Object.FindFirstObjectByType<InteractionGroupInfo>();
			return info;
		}
	}

	public static void PlayExerciseResult(bool isCorrect)
	{
		PlaySpecificSound(Info.Sounds[isCorrect ? 0 : 1]);
	}

	public static void PlaySpecificSound(AudioClip clip)
	{
		Info.audioSource.clip = clip;
		Info.audioSource.Play();
	}

	public static void StopAudioFX()
	{
		Info.audioSource.Stop();
	}

	public static void StopMusic()
	{
		Info.GetComponent<AudioSource>().Stop();
	}
}
