/*
 * Coordinates a set of BuildASentenceComponent sentences for the module framework. It runs the
 * mass check, uncheck, show-all and reinstate requests across every sentence, then fires the
 * matching subscriber actions. It also counts active and checked solo check buttons to drive the
 * shared Check button through ButtonActions, and it celebrates once when every sentence is
 * correct. A sentence counts as filled when its sentenceOrder entry at correctSentenceOrder.Length
 * - 1 is not -1.
 */
using System;
using UnityEngine;

public class BuildASentenceLogic : MonoBehaviour, IInteractiveModuleLogic
{
	private GameMaster master;
	public BuildASentenceComponent[] buildASentenceComponents;
	/// <summary>
	/// The components test whether a sentence part ends with one of these characters to decide
	/// whether it is appended without a leading space.
	/// </summary>
	public char[] endingCharacters = new char[] { '?', '.' };

	[HideInInspector]
	public Color answerBlue = new Color(0, 102 / 255f, 204 / 255f);


	public bool AddFullStopOnShowAll = true;

	/// <summary>
	/// Once this is true, Celebrate returns at once, so a celebration starts at most one time.
	/// </summary>
	private bool haveWeCelebrated;

	public Action ShowAllSubscription;
	public Action HideAllSubscription;
	public Action MassChecklSubscription;
	public Action MassUncheckSubscription;

	public int numberOfSlotsActive;
	public int numberOfSlotsChecked;

	#region reset button calculator

	[HideInInspector]
	public ShowMoreGrammarReferenceVideoLinks moduleLinks;

	[HideInInspector]
	public Color resetRed;
	[HideInInspector]
	public Color resetGrey;
	public Sprite redSprite;
	public Sprite greySprite;

	#endregion reset button calculator

	public void Awake()
	{
		// The reset button colors are built here in Awake rather than in the inspector, so they
		// exist before any BuildASentenceResetButton reads them.
		resetRed = new Color (0.7f, 0, 0, 1f);
		resetGrey =  new Color (0.42f, 0.42f, 0.42f, 1f);

	}

	/// <summary>
	/// This is called after a solo check comes out correct. It returns on the first sentence whose
	/// isCorrect is false, so the celebration only starts when every sentence has been marked
	/// correct.
	/// </summary>
	public void ShouldWeCelebrateAfterSoloCheck()
    {
        for (int i = 0; i < buildASentenceComponents.Length; i++)
        {
            if(!buildASentenceComponents[i].isCorrect)
            {   
                // they arent all correct yet
                return;   
            }
        }

        Celebrate();
    }

	public bool hasShowAll()
	{
		return true;
	}

	public void PassGameMaster(GameMaster theGameMaster)
	{
		master = theGameMaster;
		moduleLinks = GetComponent<ShowMoreGrammarReferenceVideoLinks>();
	}

	public void RegisterAnAction(int index, Action action)
	{
		// The index picks the event: 0 is mass check, 1 is mass uncheck, 2 is show all and 3 is
		// hide all. Any other index is ignored without an error.
		switch (index)
		{
			case 0:
				MassChecklSubscription += action;
				break;
			case 1:
				MassUncheckSubscription += action;
				break;
			case 2:
				ShowAllSubscription += action;
				break;
			case 3:
				HideAllSubscription += action;
				break;
			default:
				break;
		}
	}

	public void ReInstatePlayerSelections()
	{
		// Each sentence is rebuilt from its stored click order, which is how a learner's answers
		// return after show-all. After that, hide-all subscribers run.
		for (int i = 0; i < buildASentenceComponents.Length; i++)
		{
			buildASentenceComponents[i].RevertingASlot();
		}

		if (HideAllSubscription != null)
			HideAllSubscription();
	}

	public Modules ReturnModuleType()
	{
		return Modules.BuildASentence;
	}

	public void SecondarySoundWantsMainTrackToPause()
	{
		throw new NotImplementedException();
	}

	public bool ShouldCheckReActivate()
	{
		for (int i = 0; i < buildASentenceComponents.Length; i++)
		{
			// Sentences fill in order, so a set last slot means a complete answer. For example,
			// with correctSentenceOrder.Length 4, sentenceOrder[3] != -1 means all four words were
			// placed.
			if (buildASentenceComponents[i].sentenceOrder[buildASentenceComponents[i].correctSentenceOrder.Length- 1] != -1)
			{
				return true; // there is something in the sentence
			}
		}

		return false; // no answers in in checkable sentances
    }

	public void ShowAll(bool isShowAllPressed)
	{
		// When isShowAllPressed is false nothing happens; hiding is done through
		// ReInstatePlayerSelections instead.
		if (isShowAllPressed)
		{
			for (int i = 0; i < buildASentenceComponents.Length; i++)
			{
				// show all
				buildASentenceComponents[i].ShowCorrectPressed();
				// disable the reset button
				buildASentenceComponents[i].resetScript.SetToDisabled();
			}

			if (ShowAllSubscription != null)
				ShowAllSubscription();
		}
	}


	public void Celebrate()
	{
		// make sure it cant trigger multiple times by mistakes
		if (haveWeCelebrated)
			return;

		haveWeCelebrated = true;

		StartCelebration();
	}

	public void StartCelebration()
    {
    }

	public void TasksToStopWhenSceneUnloads()
	{
		throw new NotImplementedException();
	}

	public void PlaySound(bool playCorrectSound)
	{
		SoundManager_static.PlayExerciseResult(playCorrectSound);
	}

	public void CalculateActiveAndChecked()
	{
		// Only sentences whose solo check button is not disabled count as active. For example,
		// with 3 active and 2 checked the Check button is turned on but untoggled, 3 of 3 toggles
		// it, and 0 active turns it off.
		numberOfSlotsActive = 0;
		numberOfSlotsChecked = 0;

		for (int i = 0; i < buildASentenceComponents.Length; i++)
		{
			if (buildASentenceComponents[i].soloCheckButton.IsDisabled() == false)
			{
				numberOfSlotsActive++;

				if (buildASentenceComponents[i].soloCheckButton.isSelected)
					numberOfSlotsChecked++;
			}
		}


		// The toolbar is only touched once PassGameMaster has stored a GameMaster; before that,
		// only the counts update.
		if (master != null)
		{
			if (numberOfSlotsActive > 0)
			{
                ButtonActions.TurnOn(UIButton.Check);

				if (numberOfSlotsChecked == numberOfSlotsActive)
				{
					ButtonActions.SilentlyToggle(UIButton.Check);
				}
				else
				{
					ButtonActions.SilentlyUntoggle(UIButton.Check);
				}
			}
			else
			{
                ButtonActions.TurnOff(UIButton.Check);
			}
		}
	}

	bool IInteractiveModuleLogic.Check(bool isCheckPressed)
	{
		// counter holds the number of filled sentences that failed, and allActive drops to false
		// if any sentence is unfilled.
		int counter = 0;
		bool allActive = true;

		//if the player has tried to check all
		if (isCheckPressed)
		{
			// check if all the slots got filled in
			for (int i = 0; i < buildASentenceComponents.Length; i++)
			{
				if (buildASentenceComponents[i].sentenceOrder[buildASentenceComponents[i].correctSentenceOrder.Length - 1] != -1)
				{
					// check if sentece is correct
					if (buildASentenceComponents[i].SoloCheck(/*playsound*/false) == false)
					{
						counter++;
					}
				}
				else
				{
					allActive = false;
				}
			}

			// make sure all buttons are highlighted
			if (MassChecklSubscription != null)
				MassChecklSubscription();

			// Unfilled sentences are skipped during grading but still block the celebration. For
			// example, two correct sentences and one empty one return true without celebrating.
			if (counter == 0 && allActive)
				Celebrate();

			return counter == 0;
		}
		else
		//if the player is unchecking all
		{
			// Unchecking only touches filled sentences, and this branch always returns false.
			for (int i = 0; i < buildASentenceComponents.Length; i++)
			{
				if (buildASentenceComponents[i].sentenceOrder[buildASentenceComponents[i].correctSentenceOrder.Length - 1] != -1)
				{
					buildASentenceComponents[i].SoloUnCheck();
					buildASentenceComponents[i].soloCheckButton.isSelected = false;
				}
			}

			if (MassUncheckSubscription != null)
				MassUncheckSubscription();

			return false;
		}

	}

	void IInteractiveModuleLogic.HideThisTask()
	{
		throw new NotImplementedException();
	}
}
