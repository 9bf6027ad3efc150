/*
 * Stands in as the module logic for the Blank module type, answering the IInteractiveModuleLogic
 * calls with fixed values or no-ops. Only two members use state: PassGameMaster stores the
 * GameMaster and can tell its ButtonsSetUpController to hide the navigation bar, and
 * SecondarySoundWantsMainTrackToPause forwards a pause to that stored GameMaster.
 */
using System;
using UnityEngine;
using UnityEngine.Video;

public class BlankLogic : MonoBehaviour, IInteractiveModuleLogic
{
	[HideInInspector]
	public int EditorID = 0;

	public bool ShowToolbars = true;

	private GameMaster gameMaster;

	public void PassGameMaster(GameMaster theGameMaster)
	{
		gameMaster = theGameMaster;

		// The flag is only ever set to true here; leaving ShowToolbars on does not reset it.
		if (!ShowToolbars)
			gameMaster.GetComponent<ButtonsSetUpController>().forceThetaskToHideTheNavigationbar = true;
	}

	public bool Check(bool isCheckPressed)
	{
		// There is nothing to grade, so every check reports success whatever isCheckPressed is.
		return true;
	}

	public void PauseMedia()
	{
	}

	public void PlayMedia()
	{
		throw new NotImplementedException();
	}

	public void ReInstatePlayerSelections()
	{
		throw new NotImplementedException();
	}

	public AudioSource ReturnModuleAudioSource()
	{
		return null;
	}

	public string ReturnModuleCaptions()
	{
		throw new NotImplementedException();
	}

	public VideoClip ReturnModuleVideo()
	{
		return null;
	}

	public VideoPlayer ReturnModuleVideoPlayer()
	{
		return null;
	}

	public bool ShouldCheckReActivate()
	{
		// Returning false tells callers there is never anything in this module that needs
		// re-checking.
		return false;
	}

	public void ShowAll(bool isShowAllPressed)
	{
	}

	public void StopMedia()
	{
		throw new NotImplementedException();
	}

	public void TasksToStopWhenSceneUnloads()
	{
	}

	public Modules ReturnModuleType()
	{
		return Modules.Blank;
	}

	public void SecondarySoundWantsMainTrackToPause()
	{
		// Relies on PassGameMaster having run first; before that gameMaster is null.
		gameMaster.PauseButtonPressed();
	}

	public void StopSoundCoroutines()
	{
		throw new NotImplementedException();
	}

	public void RegisterAnAction(int index, Action action)
	{
		throw new NotImplementedException();
	}

	public void TaskCompleted()
	{
		throw new NotImplementedException();
	}

	public void HideThisTask()
	{
		throw new NotImplementedException();
	}
}
