using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UI_Scripts;

/// <summary>
/// One sentence slot. sentenceOrder records the button indices tapped, in order, and -1 marks a
/// free position.
/// </summary>
public class BuildASentenceComponent : MonoBehaviour
{
	public BuildASentenceLogic logic;
	public TMP_Text theSentence;
	public int[] correctSentenceOrder;
	public int[] sentenceOrder;
	public GameObject[] buttons;
	public SoloCheckButton soloCheckButton;
	public BuildASentenceResetButton resetScript;
	public OrangeBlueToggleButton soloShowCorrectButton;

	private int counter = 0;
	public bool isCorrect;
	/// <summary>
	/// Restores the slot to empty: all words visible, check gray, show-correct hidden, text blue,
	/// then the module counts are recalculated.
	/// </summary>
	public void Reset()
	{
		theSentence.text = string.Empty;

		// make sure sentenceOrder cant contain the value 0, index set to -1 instead
		for (int i = 0; i < sentenceOrder.Length; i++)
		{
			sentenceOrder[i] = -1;
		}

		counter = 0;

		// make sure buttons are visible
		for (int i = 0; i < buttons.Length; i++)
		{
			if (buttons[i].activeInHierarchy == false)
				buttons[i].SetActive(true);
		}

		// resets solocheckbutton
		soloCheckButton.isSelected = false;
		soloCheckButton.ChangeToCheckGray();
		theSentence.color = logic.answerBlue;

		// make sure showcorrect is hidden and unselected
		if(soloShowCorrectButton)
		{
			soloShowCorrectButton.gameObject.SetActive(false);
			soloShowCorrectButton.isSelected = false;
			soloShowCorrectButton.SetButtonColorToBlue();
		}

		isCorrect = false;
		
		logic.CalculateActiveAndChecked();
	}

	public void ButtonClicked(int index)
	{
		InsertString(index);

		// The buttons hide once tapped, so counter cannot exceed the number of buttons;
		// sentenceOrder must be at least that long.
		sentenceOrder[counter] = index;
		counter++;

		// Check turns blue only after every position is filled, e.g. after the 5th tap of a 5-word
		// answer.
		if (counter == correctSentenceOrder.Length)
		{
			// turn the soloCheckButton blue
			soloCheckButton.ChangeToCheckBlue();
			
			// calculate the logic central check
			logic.CalculateActiveAndChecked();
		}			
	}

	private void InsertString(int index)
    {
		// adding content to sentence
		string sentencePart = buttons[index].transform.GetChild(0).GetComponent<TMP_Text>().text;

		// making button invisible
		buttons[index].SetActive(false);

		// make sure the mouse is not left over the button in disapear mode
		// this makes the button trigger the next
		// cursorhighlight
		CursorControllerStatic.CursorToDefault();
		
		// if it follows a previous word and isn't an ending character, add a space first
		if (counter > 0 && !isEndingCharacter(sentencePart))
			theSentence.text += " " + sentencePart;
		else
            theSentence.text += sentencePart;

		// if first word, we need to capitalise its first letter
		if (counter == 0)
        {
			// Throws on an empty label; the first word replaces any text already there, which is
			// why it is assigned instead of appended.
			char c = sentencePart[0];
			c = System.Char.ToUpper(c);

			sentencePart = c + sentencePart.Substring(1);


			theSentence.text = sentencePart;
		}
	}

    private bool isEndingCharacter(string stringPart)
	{
        // Matches when the part ends with any character in logic.endingCharacters, such as "." or
        // "?".
        for (int i = 0; i < logic.endingCharacters.Length; i++)
        {
            if (stringPart.EndsWith(logic.endingCharacters[i].ToString()))
                return true;
        }
       
        return false;
    }

    public void ShowCorrectButtonPressed()
	{
		if(soloShowCorrectButton.isSelected)
		{
			ShowCorrectPressed();
		}
		else
		{
			RevertingASlot();
		}
	}

	/// <summary>
	/// Rebuilds the learner's own answer from sentenceOrder, for example after leaving
	/// show-correct. Replaying stops at the first -1.
	/// </summary>
	public void RevertingASlot()
	{
		// clear all the clicked
		theSentence.text = string.Empty;
		counter = 0;
		for (int i = 0; i < buttons.Length; i++)
		{
			if (buttons[i].activeInHierarchy == false)
				buttons[i].SetActive(true);
		}

		// re-add the previous clicks
		for (int i = 0; i < sentenceOrder.Length; i++)
		{
			if (sentenceOrder[i] == -1)
				break;

			InsertString(sentenceOrder[i]);
			counter++;
		}
		
		// if the player got it wrong then make the text red
		if(soloCheckButton.myImage.texture.Equals(soloCheckButton.Wrong))
			theSentence.color = Color.red;

		resetScript.SetToActive();
	}

	/// <summary>
	/// Writes the solution into the sentence. It runs over buttons.Length, so correctSentenceOrder
	/// must be at least that long.
	/// </summary>
	public void ShowCorrectPressed()
	{
		theSentence.text = string.Empty;
		theSentence.color = logic.answerBlue;
		
		// make the sentence show the correct answer
		counter = 0;

		for (int i = 0; i < buttons.Length; i++)
		{
			InsertString(correctSentenceOrder[i]);
			counter++;
		}

		if(logic.AddFullStopOnShowAll)
		theSentence.text += ".";

		resetScript.SetToDisabled();
	}

	public void SoloCheckButtonPressed()
	{
		// The button is a toggle: the first press checks and the second press unchecks.
		soloCheckButton.isSelected = !soloCheckButton.isSelected;
		
		if (soloCheckButton.isSelected)
		{
			bool correct = SoloCheck(/*playsound*/true);

            if (correct)
                logic.ShouldWeCelebrateAfterSoloCheck();
        }
		else
		{
			SoloUnCheck();
		}		

		// Runs after the toggle so the module-wide Check button reflects this slot's new state.
		logic.CalculateActiveAndChecked();
	}

	/// <summary>
	/// After unchecking, the sentence shows the label texts in the learner's order, each followed by
	/// a space.
	/// </summary>
	public void SoloUnCheck()
	{
		soloCheckButton.ChangeToCheckBlue();
		theSentence.color = logic.answerBlue;

		// turn off the solo showcorrect
		if (soloShowCorrectButton)
		{
			soloShowCorrectButton.gameObject.SetActive(false);
			soloShowCorrectButton.isSelected = false;
			soloShowCorrectButton.SetButtonColorToBlue();
		}

		isCorrect = false;

		theSentence.text = string.Empty;
		for (int i = 0; i < correctSentenceOrder.Length; i++)
		{
			theSentence.text += buttons[sentenceOrder[i]].GetComponentInChildren<TMP_Text>().text + " ";
		}	
	}

	public bool SoloCheck(bool playsound)
	{
		isCorrect = true;

		// check if correct
		for (int i = 0; i < correctSentenceOrder.Length; i++)
		{		        
			// A position counts as right when it holds the expected index, or when the tapped
			// button's AlternativeValue equals that index. Every position must be filled, because
			// a -1 here throws.
			if (correctSentenceOrder[i] != sentenceOrder[i]
                && correctSentenceOrder[i] != buttons[sentenceOrder[i]].GetComponent<BuildASentenceButton>().AlternativeValue)
			{
				isCorrect = false;
				break;
			}
		}

		// if correct then show the text with the correct string formating
		if(isCorrect)
		{
			soloCheckButton.ChangeToCorrect();

			theSentence.text = string.Empty;
			for (int i = 0; i < correctSentenceOrder.Length; i++)
			{
				// using the string instead of just referening the the child object text component, 
				// allows for capitols and full stopts
				BuildASentenceButton script = buttons[correctSentenceOrder[i]].GetComponent<BuildASentenceButton>();

				// FinalForm, not the label, is used, so punctuation and capitals can differ from
				// the button.
				theSentence.text += script.FinalForm +" ";
			}


            // the full stop is added to the final form to ensure edit in preview still works
            // we have moved it to the new add full stop bool call
            theSentence.text = theSentence.text.Trim();

			string sentence = theSentence.text;
			if (sentence.Length > 0)
			{
				char c = sentence[0];

				// Capitalises only the first character; for example "the cat sat" becomes "The cat
				// sat".
				sentence = c.ToString().ToUpper() + sentence.Substring(1);
			}

			theSentence.text = sentence;
        }
		else
		{
			soloCheckButton.ChangeToWrong();

			theSentence.color = Color.red;

			// turn on the solo showcorrect
			if (soloShowCorrectButton)
			{
				soloShowCorrectButton.gameObject.SetActive(true);
			}
		}

		// A mass check passes false so that no sound plays for each slot.
		if(playsound)
        logic.PlaySound(isCorrect);

		return isCorrect;
	}


}
