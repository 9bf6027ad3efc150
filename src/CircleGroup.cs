/*
 * Holds one serializable group of CircleTheWord slots with its own solo check button and an
 * optional show-correct button. SlotClicked keeps a count of clicked slots, which decides whether
 * the check button is grey or blue. Check disables and colors the slots and grades them. The group
 * counts as correct only when the selected slots are exactly the correct ones.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CircleGroup
{
    /// <summary>
    /// When true, selecting any slot sets the count to 1 instead of adding to it.
    /// </summary>
    public bool thereCanBeOnlyOne;
    public int numberOfClickedSlots;
    public int MaxNumberOfClickableSlots = 100;
    public SoloCheckButton soloCheckButton;
    public List<CircleTheWord> Slots = new List<CircleTheWord>();
    public List<int> middleindex = new List<int>();
    public GameObject ShowCorrectButton;

    /// <summary>
    /// This expects the slot's isSelected to be updated already. For example, selecting two slots
    /// gives a count of 2, and deselecting both brings it to 0, which turns the check button grey.
    /// With thereCanBeOnlyOne set, selecting gives 1 and deselecting gives 0.
    /// </summary>
    public void SlotClicked(CircleTheWord _slot)
    {        
        if (_slot.isSelected)
        {
            if (thereCanBeOnlyOne)
                numberOfClickedSlots = 1;
            else
                numberOfClickedSlots++;
        }
        else
        {
            numberOfClickedSlots--;
        }

        if (numberOfClickedSlots == 0)
        {
            soloCheckButton.ChangeToCheckGray();
        }
        else
        {
            soloCheckButton.ChangeToCheckBlue();
        }
    }


    public bool Check()
    {
        for (int i = 0; i < Slots.Count; i++)
        {
            // Every slot is disabled so the graded answer cannot change while it is shown.
            // Selected slots show their result, and the others are cleared.
            Slots[i].DissableSlots();

            if (Slots[i].isSelected)
            {
                Slots[i].VisualizeResult();
            }
            else
            {
                Slots[i].SetToClear();
            }
        }

        if (AreTheSelectedCorrect())
        {
           soloCheckButton.ChangeToCorrect();
        }
        else
        {

            soloCheckButton.ChangeToWrong();

            // turn on the solo upon wrong
            if (ShowCorrectButton != null)
            {
                ShowCorrectButton.SetActive(true);
                ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
                ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = false;
            }
          
        }

        return AreTheSelectedCorrect();
    }

    public void UnCheck()
    {
        Debug.Log("uncheck");
        DisplayBlueAndClearClickedSlots();

        // With nothing clicked, this only greys the check button and returns, so the loop below
        // that re-enables the slots does not run.
        if (numberOfClickedSlots == 0)
        {
            soloCheckButton.ChangeToCheckGray();
            return;
        }
        else
        {
            soloCheckButton.ChangeToCheckBlue();
            if (ShowCorrectButton != null)
            {
                ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
                ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = false;
                ShowCorrectButton.SetActive(false);
            }
            

        }
        

        for (int i = 0; i < Slots.Count; i++)
        {
            Slots[i].EnableSlots();
        }
    }

    public void DisplayBlueAndClearClickedSlots()
    {
        for (int i = 0; i < Slots.Count; i++)
        {
            if (Slots[i].isSelected == true)
                Slots[i].GetComponent<Image>().color = Slots[i].ValrirexBlue;
            else
                Slots[i].GetComponent<Image>().color = Color.clear;
        }
    }
    

    /// <summary>
    /// Any mismatch in either direction fails the group. For example, if slots 1 and 3 are correct,
    /// selecting only 1 fails because slot 3 is correct but unselected, and selecting 1, 3 and 4
    /// fails on slot 4.
    /// </summary>
    public bool AreTheSelectedCorrect()
    {
        bool result = true;

        for (int i = 0; i < Slots.Count; i++)
        {
            if(Slots[i].isSelected && !Slots[i].isCorrect)
                result = false;
            if(!Slots[i].isSelected && Slots[i].isCorrect)
                result = false; 

            if (result == false)
                break;
        }


        return result;
    }

    internal void MakeAllTheSlotsClearAndUnselected()
    {
        for (int i = 0; i < Slots.Count; i++)
        {
            Slots[i].isSelected = false;
            Slots[i].GetComponent<Image>().color = Color.clear;
        }
    }
}
