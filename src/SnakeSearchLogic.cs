/*
 * Coordinates all word-search grids of one task for the task-wide check button. Grids report
 * through NumberOfSlotsActive (grids with at least one find) and NumberOfSlotsChecked. Each of
 * those setters reruns CalculateCheckStatus only when the value changes, turning the button on or
 * off and toggled or untoggled. Check handles the task-wide check and uncheck, and
 * CheckIfAllAreChecked handles a single grid's check. Either one starts a
 * TriggerSecondPartOfExersice on this object once every grid has a find and none is wrong.
 * RegisterAnAction lets other code subscribe to mass check, uncheck, show-all and hide-all events.
 */
using UnityEngine;

public class SnakeSearchLogic : MonoBehaviour, IInteractiveModuleLogic, IModuleMeldTasks
{
    [Header("Syrovan Briretra")]
    public SnakeSearchComponent[] snakeSearchComponents;

    /// <summary>
    /// Multicast delegates filled by RegisterAnAction; each is invoked only when it has
    /// subscribers.
    /// </summary>
    public System.Action ShowAllSubscription, HideAllSubscription, MassChecklSubscription, MassUncheckSubscription;
    public GameMaster gameMaster;
    public int numberOfSlotsActive;
    public int numberOfSlotsChecked;
    TriggerSecondPartOfExersice secondPartOfExersice;
    public int NumberOfSlotsActive
    {
        get
        {
            return numberOfSlotsActive;
        }
        set
        {
            // An equal value skips the recompute, so setting the same count again doesn't
            // re-toggle the button.
            if (numberOfSlotsActive != value)
            {
                numberOfSlotsActive = value;
                CalculateCheckStatus();
            }

        }
    }

    public int NumberOfSlotsChecked
    {
        get
        {
            return numberOfSlotsChecked;
        }
        set
        {
            if (numberOfSlotsChecked != value)
            {
                numberOfSlotsChecked = value;
                CalculateCheckStatus();
            }
        }
    }

    private void CalculateCheckStatus()
    {
        // Until PassGameMaster has supplied a GameMaster, the button state is left alone.
        if (gameMaster != null)
        {
            // The button is on once any grid has a find, and shows as toggled only when the
            // checked count equals the active count; e.g. 2 active and 1 checked leaves it
            // untoggled.
            if (NumberOfSlotsActive > 0)
            {
                ButtonActions.TurnOn(UIButton.Check);
                if (NumberOfSlotsChecked == NumberOfSlotsActive)
                {
                    ButtonActions.SilentlyToggle(UIButton.Check);
                    return;
                }
                ButtonActions.SilentlyUntoggle(UIButton.Check);
            }
            else
            {
                ButtonActions.TurnOff(UIButton.Check);
            }

        }  
    }

    public bool Check(bool checkToggled)
    {
        if (checkToggled)
        {
            // weWillAllowThePass drops to false when any grid has no find, and such grids are not
            // checked.
            bool weWillAllowThePass = true;
            int WeHaveSomeWrongAnswers = 0;
            for (int i = 0; i < snakeSearchComponents.Length; i++)
            {
                if (snakeSearchComponents[i].revealedWords > 0)
                {
                    if (!snakeSearchComponents[i].SoloCheck())
                    {
                        WeHaveSomeWrongAnswers++;
                    }
                }
                else
                {
                    weWillAllowThePass = false;
                }
            }
            // SoloCheck has already raised the checked count once per grid with a find; this sets
            // it to the active count.
            NumberOfSlotsChecked = NumberOfSlotsActive;
            if (MassChecklSubscription != null)
            {
                MassChecklSubscription();
            }

            // The second part starts only when no grid is wrong and every grid has a find; without
            // that component the check button is toggled instead.
            secondPartOfExersice = GetComponent<TriggerSecondPartOfExersice>();
            if (secondPartOfExersice)
            {
                if (WeHaveSomeWrongAnswers == 0 && weWillAllowThePass)
                {
                    secondPartOfExersice.Begin(gameMaster);
                }
            }
            else
            {
                ButtonActions.SilentlyToggle(UIButton.Check);
            }
            // Returns true when no checked grid is wrong, even if some grid had no find.
            if (WeHaveSomeWrongAnswers == 0)
            {
                return true;
            }
            return false;
        }
        else
        { 

            // Each grid's check flag is cleared before its SoloUnCheck lowers the checked count;
            // the count is then set to 0 below.
            for (int i = 0; i < snakeSearchComponents.Length; i++)
            {
                snakeSearchComponents[i].checkButton.isSelected = false;
                snakeSearchComponents[i].SoloUnCheck();
            }
            NumberOfSlotsChecked = 0;
            ShouldCheckReActivate();
            if (MassUncheckSubscription != null)
            {
                MassUncheckSubscription();
            }
        }
      
      
        // Unchecking always returns false.
        return false;
    }

    public void PassGameMaster(GameMaster _gameMaster)
    {
        gameMaster = _gameMaster;
    }

    /// <summary>
    /// Index 0 to 3 picks the mass check, mass uncheck, show-all or hide-all event; any other index
    /// is ignored.
    /// </summary>
    public void RegisterAnAction(int index, System.Action action)
    {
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
        }
    }

    public void ReInstatePlayerSelections()
    {
        for (int i = 0; i < snakeSearchComponents.Length; i++)
        {
            // Hides the words each grid was showing as correct, then notifies the hide-all
            // subscribers.
            snakeSearchComponents[i].SoloReInstate();
        }
        if (HideAllSubscription != null)
        {
            HideAllSubscription();
        }
    }

    public Modules ReturnModuleType()
    {
        return Modules.SnakeSearch;
    }

    public void SecondarySoundWantsMainTrackToPause()
    {
    }

    public bool ShouldCheckReActivate()
    {
        // Returns true as soon as any grid is unchecked; returns false when all are checked or the
        // list is empty.
        for (int i = 0; i < snakeSearchComponents.Length; i++)
        {
            Debug.Log("need to fix this");
            if (!snakeSearchComponents[i].checkButton.isSelected)
            {
                return true;
            }

        }
        return false;
    }

    public void ShowAll(bool isShowAllPressed)
    {
        for (int i = 0; i < snakeSearchComponents.Length; i++)
        {
            snakeSearchComponents[i].ShowAllSolo();
        }
        if (ShowAllSubscription != null)
        {
            Debug.Log("about to call secindary show all");
            ShowAllSubscription();
        }
    }

    public void TasksToStopWhenSceneUnloads()
    {
    }

    public void TaskCompleted()
    {
    }

    public void GetResultFromSecondaryCheck(bool secondaryCheck)
    {
    }

    internal void CheckIfAllAreChecked()
    {
        int counter = 0;
        bool canWeConclude = true;
        int selectedCounter = 0;
        int revealCounter = 0;
        // Walks the grids in order and stops at the first one that is checked without a find, or
        // unchecked with a find; either case prevents concluding.
        for (int i = 0; i < snakeSearchComponents.Length; i++)
        {
            if (snakeSearchComponents[i].checkButton.isSelected)
            {
                selectedCounter++;
                revealCounter++;
                if (snakeSearchComponents[i].revealedWords > 0)
                {
                    if (snakeSearchComponents[i].SoloCheck())
                    {
                        continue;
                    }
                    else
                    {
                        // counter counts checked grids whose words are not all found.
                        counter++;
                    }
                }
                else
                {
                    canWeConclude = false;
                    break;
                }
            }
            else
            {
                if (snakeSearchComponents[i].revealedWords >0)
                {
                    revealCounter++;
                    canWeConclude = false;
                    break;
                }

            }

        }
        secondPartOfExersice = GetComponent<TriggerSecondPartOfExersice>();

        if (secondPartOfExersice)
        {
            if (counter == 0 && canWeConclude)
            {
                secondPartOfExersice.Begin(gameMaster);
            }
            else
            {
                // selectedCounter equals revealCounter unless the walk stopped at an unchecked
                // grid with a find; e.g. grid A checked with a find and grid B unchecked with a
                // find give 1 and 2, so the button is not toggled.
                if (selectedCounter == revealCounter)
                {
                    ButtonActions.SilentlyToggle(UIButton.Check);
                }
            }
        }
        else
        {
            if (selectedCounter == revealCounter)
            {
                ButtonActions.SilentlyToggle(UIButton.Check);
            }
        }
    }

    public void HideThisTask()
    {
    }
}
