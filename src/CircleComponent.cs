/*
 * Manages the circle-the-word groups of one exercise. A solo check or show-correct button is
 * matched to its CircleGroup by reference, and that group is then graded, unchecked or switched
 * between the correct-only and checked views. The mass methods apply one slot operation to every
 * slot of every group, and ShowAllUnchecked reapplies each group's checked or unchecked state.
 */
using UnityEngine;
using UnityEngine.UI;

public class CircleComponent : MonoBehaviour
{
    Color ValrirexBlue = new Color(0f, .4f, .8f, 1f);
    public CircleLogic circleLogic;

    public CircleGroup[] CircleGroups;
    
    public void CheckButtonPressed(SoloCheckButton _soloCheckButton)
    {
        // The group is found by comparing the pressed button with each group's soloCheckButton, so
        // the button passed in has to belong to one of the groups.
        int circleGroupIndex = -1;

        for (int i = 0; i < CircleGroups.Length; i++)
        {
            if (_soloCheckButton == CircleGroups[i].soloCheckButton)
            {
                circleGroupIndex = i;
                break;
            }
                
        }

        CircleGroup currentCircleGroup = CircleGroups[circleGroupIndex];
        // The selection is toggled before CircleLogic is notified, so the logic sees the new
        // state.
        currentCircleGroup.soloCheckButton.isSelected = !currentCircleGroup.soloCheckButton.isSelected;

        circleLogic.SoloCheckButtonInteraction(currentCircleGroup.soloCheckButton.isSelected);

        if (currentCircleGroup.soloCheckButton.isSelected)
        {
            // Check grades the group and returns whether it is correct; that value picks the
            // correct or wrong result sound.
            SoundManager_static.PlayExerciseResult(currentCircleGroup.Check());
        }
        
        else
        {
            currentCircleGroup.UnCheck();
        }
        
    }

    public void SoloShowCorrectOnly(OrangeBlueToggleButton _soloShowButton)
    {
        
        int circleGroupIndex = -1;

        for (int i = 0; i < CircleGroups.Length; i++)
        {
            // The match is made on the GameObject stored as the group's ShowCorrectButton, not on
            // the toggle component.
            if (_soloShowButton.gameObject == CircleGroups[i].ShowCorrectButton)
            {
                circleGroupIndex = i;
                break;
            }
        }
      

        print("the is ==" + circleGroupIndex);
        // While the toggle is selected each slot shows only the correct answers; deselecting
        // returns the slots to their graded look.
        if (_soloShowButton.isSelected)
        {
            for (int i = 0; i < CircleGroups[circleGroupIndex].Slots.Count; i++)
            {
                CircleGroups[circleGroupIndex].Slots[i].ShowOnlyCorrect();
            }
        }
        else
        {
            
            for (int i = 0; i < CircleGroups[circleGroupIndex].Slots.Count; i++)
            {
                
                CircleGroups[circleGroupIndex].Slots[i].RevertToChecked();
            }
        }
        
    }

    internal void MassShowCorrectOnly()
    {
        
         // Unlike SoloShowCorrectOnly, this switches every slot in every group to correct-only,
         // whatever each group's toggle state is.
         for (int i = 0; i < CircleGroups.Length; i++)
           {
               for (int t = 0; t < CircleGroups[i].Slots.Count; t++)
               {
                   CircleGroups[i].Slots[t].ShowOnlyCorrect();
               }
           }
    }

    internal void DisplayBlueAndClearClickedSlots()
    {
        for (int i = 0; i < CircleGroups.Length; i++)
        {
            CircleGroups[i].DisplayBlueAndClearClickedSlots();
        }
    }

    public void DisplayGreenAndClearClickedSlots()
    {
    }

    public void EnableAllSlots()
    {
        for (int i = 0; i < CircleGroups.Length; i++)
        {
            for (int t = 0; t < CircleGroups[i].Slots.Count; t++)
            {
                CircleGroups[i].Slots[t].EnableSlots();
            }
        }
    }


    public void DissableAllSlots()
    {
        for (int i = 0; i < CircleGroups.Length; i++)
        {
            for (int t = 0; t < CircleGroups[i].Slots.Count; t++)
            {
                CircleGroups[i].Slots[t].DissableSlots();
            }
        }
    }

    /// <summary>
    /// Rebuilds each group's view from its own solo check state, regrading the selected groups and
    /// unchecking the rest.
    /// </summary>
    public void ShowAllUnchecked()
    {
        
        for (int i = 0; i < CircleGroups.Length; i++)
        {
            
            if (CircleGroups[i].soloCheckButton.isSelected)
            {
                CircleGroups[i].Check();
                if (CircleGroups[i].ShowCorrectButton != null)
                { 
                    // If the group's show-correct toggle is still selected after Check, the
                    // correct-only view is put back on top of the graded one.
                    if(CircleGroups[i].ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected == true)
                    {   
                        SoloShowCorrectOnly(CircleGroups[i].ShowCorrectButton.GetComponent<OrangeBlueToggleButton>());
                    }
                }
            }
            else
            {
                CircleGroups[i].UnCheck();
            }
        }
        

    }

}
