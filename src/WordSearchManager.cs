using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UI_Scripts;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Drives the vocabulary screen: builds a filtered list of entries from the master list and writes
/// it as TMP link text into up to 14 blocks of 100 entries each.
/// </summary>
public class WordSearchManager : MonoBehaviour 
{
	public TMP_Text englishText;
	public TMP_Text greekText;
	public TMP_Text lessonText;

	public const float SizeOfWordSearchComponent = 5189.44f;

	/// <summary>
	/// Link index under the mouse in the hovered block, or -1 when the mouse is over no word.
	/// </summary>
	public int SelectedWordID = -1;
	/// <summary>
	/// The link index last shown in the info area; a click on the same index in the same block again
	/// does nothing until it is reset to -1.
	/// </summary>
	public int LastGoodID = -1;
	int CompleteWordListIndex = -1;

	public TextAsset CompleteWordList; //entire list of words, all greek etc..

	public int visibleTopIndex; //the first word at the top we are actually viewing
	public int startingIndex;
	public int endingIndex;

	IEnumerator HighlightWordsCoroutine;
	public bool isCursorHand = false;
	public Texture2D handCursor;
	public Vector2 hotSpot = Vector2.zero;

	public WordListManager wordListManager;

	public List<WordSearchEntry> MasterWordListEntries = new List<WordSearchEntry>(); //master word list, so we can restore the lists when we are deleting stuff

	public List<WordSearchEntry> CurrentListEntries = new List<WordSearchEntry>(); //words meeting our criteria, populate promo blocks from this

	public RectTransform WordSearch_Container;
	public TMP_InputField wordInput;
	public GameObject ExitButton;

	public TMP_Text theTextFromBlock;
	public TMP_Text oldTextBlock;

	public bool clickedAtLeastOnce = false;

	//------------------------------------ALPHABET STUFF
	public Transform AlphabetStrip;

	public int LastPressedLetterID = -1;

	public Color Orange;

	public GameObject scrollArea;
	public GameObject wordSearchScrollBar;

	public bool itemsHidden = false;

	public Sprite OrangeFrame;
	public Sprite OrangeFrameWithExit;

	public RectTransform scrollAreaRect;
	//---------------------------------------

	public GameObject ModuleLessonLabel;

	public TabController TabSystemForWordSearch;

	public GameObject WordSearchBlockingCanvas;

	/// <summary>
	/// 14 blocks at 100 entries each caps a shown list at 1400 entries; a longer list runs past the
	/// end of this array.
	/// </summary>
	public GameObject[] WordSearchBlocks = new GameObject[14];

	public string previousString = string.Empty;

	public void Awake()
	{
		LoadCompleteMasterList();
	}

	public void InstantiateCanvas()
	{
		LoadCompleteMasterList();
	}

	public void CopyMasterListToCurrentList()
	{
		CurrentListEntries.Clear();

		for(int i = 0; i < MasterWordListEntries.Count; i++)
		{
			CurrentListEntries.Add(MasterWordListEntries[i]);
		}
	}

	 /// <summary>
	 /// Each non-empty line must read english$greek$lesson; a line with fewer than two '$' throws
	 /// on the index into the split parts.
	 /// </summary>
	 public void LoadCompleteMasterList() //english = word they search with, greek = tranlation
	 {
		MasterWordListEntries.Clear();

		// Splitting on both CR and LF leaves empty strings between CRLF pairs, which the next loop
		// drops.
		string[] splitNames = CompleteWordList.text.Split(System.Environment.NewLine.ToCharArray());

		List<string> newlist = new List<string>();

		//Getting rid of the empty spaces in the list
		for(int i = 0; i < splitNames.Length; i++)
		{
			if(splitNames[i] != string.Empty)
			{
				newlist.Add(splitNames[i]);
			}
		}

		//Populating the Master list to my custom class (added for the lesson)
		for(int i = 0; i < newlist.Count; i++)
		{
			WordSearchEntry tempEntry = new WordSearchEntry();

			string[] templist = newlist[i].Split('$');

			tempEntry.english = new string(templist[0].Where(c => !char.IsControl(c)).ToArray()); // EXTREMELY important to kill control characters pesky text from unity canvas code is inserting
			tempEntry.greek =  new string(templist[1].Where(c => !char.IsControl(c)).ToArray());
			// Underscores in lesson names become spaces for display.
			tempEntry.lesson =  new string(templist[2].Where(c => !char.IsControl(c)).ToArray()).Replace("_", " ");

			MasterWordListEntries.Add(tempEntry);

			// CurrentListEntries is not cleared here, so calling this again (Awake, then
			// InstantiateCanvas) appends a second copy of every entry.
			CurrentListEntries.Add(tempEntry);
		}

		WordSearch_Container.sizeDelta =  new Vector2(WordSearch_Container.sizeDelta.x, 37946.28f);

		 WordSearch_Container.anchoredPosition = Vector2.zero;
	 }

	 /// <summary>
	 /// An empty field shows the whole master list; any other text runs a full new filter rather
	 /// than narrowing the last result.
	 /// </summary>
	 public void ValueChangedInSearchInputField()
	 {
		 if(wordInput.text.Length == 0)
		 {
			CopyMasterListToCurrentList();

			WordSearchBlocks[0].SetActive(true);
			TMP_Text blockText = WordSearchBlocks[0].GetComponent<TMP_Text>();
			int WordSearchBlockIndex = -1;

			// Link ids start at 1, so link i refers to CurrentListEntries[i - 1]; WordClicked
			// subtracts the 1 again.
			for(int i = 1; i < CurrentListEntries.Count + 1; i++)
			{
				// New block at i = 1, 101, 201 and so on: entries 1-100 go to block 0, entries
				// 101-200 to block 1.
				if(i == 1 || (i-1) % 100 == 0)  //activate new blocks every 100 on the list if there are 100 or more unique entries
				{
					WordSearchBlockIndex++;
					blockText = WordSearchBlocks[WordSearchBlockIndex].GetComponent<TMP_Text>();
					blockText.text = string.Empty; //not sure why empty others didnt from edit, but it works now

					WordSearchBlocks[WordSearchBlockIndex].SetActive(true); //activate another block for work search over 100 entries in the search list
				}

				// '@' is removed from the shown text only; the entry keeps it.
				blockText.text += "<link=" + i + ">" + CurrentListEntries[i - 1].english.Replace("@", string.Empty) + "</link>" + System.Environment.NewLine;
			 }

			//forcing the last block to update so we can use the layoututility after
			LayoutRebuilder.ForceRebuildLayoutImmediate(WordSearchBlocks[WordSearchBlockIndex].GetComponent<RectTransform>());

			//close the rest of the blocks
			for(int i = WordSearchBlockIndex + 1; i < WordSearchBlocks.Length; i++)
			{
				WordSearchBlocks[i].SetActive(false);
			}

			 RecalibrateBlocksAndContainer();
		 }
		 else
		 {
			 GenerateListThatStartsWith(wordInput.text, true);
		 }

		// Stored after every edit, but nothing here reads it.
		previousString = wordInput.text;
	 }

	public void ClearInfoParts()
	{
		LastGoodID = -1;
		englishText.text = string.Empty;
		greekText.text = string.Empty;
		lessonText.text = string.Empty;
	}

	//generates a list based off the text in the input search field
	public void GenerateListThatStartsWith(string searchText, bool newList)
	{
		ClearInfoParts();

		// Straight apostrophes become typographic ones, the form the word list is matched against.
		if(searchText.IndexOf('\'') != -1)
		{
			searchText = searchText.Replace("'", "’");
		}

		//We have a newWordList and this means there was a change to the input box and but a new starting string
		if(newList)
		{
			CurrentListEntries.Clear();

			for(int i = 0; i < MasterWordListEntries.Count; i++)
			{
				//code line to handle paranthesis elements on list to allow stuff like np = (proper noun) np to be found by a search for np
				//basically we strip out the paraentheses in general in the enlgish words everywhere, but need them to do the search for the fist part of the element (proper noun)
				//then skip that part down to the first character after the parenthesis in the word and let the search compare there to our input text
				if(MasterWordListEntries[i].english[0] == '(' && searchText.Length > 0)  
				{  
					int nextSpace = MasterWordListEntries[i].english.IndexOf(')');

					if(nextSpace != -1)
					{
						// Assumes ')' is followed by one space; the length math takes everything
						// from two characters after ')' to the end.
						string theSearchWord = MasterWordListEntries[i].english.Substring(nextSpace + 2, MasterWordListEntries[i].english.Length - 2 - nextSpace);

						if(DoesTheWordStartWithOurSearch(theSearchWord, searchText))
						{
							CurrentListEntries.Add(MasterWordListEntries[i]);
						}
					}
				}

				// An entry whose bracketed tail already matched is not added a second time.
				if(DoesTheWordStartWithOurSearch(MasterWordListEntries[i].english, searchText) && !CurrentListEntries.Contains(MasterWordListEntries[i]))
				{
					CurrentListEntries.Add(MasterWordListEntries[i]);
				}
			 }
		}
		else //the search string is the same as before, but one more letter has been found per character added
		{
			for(int i = 0; i < CurrentListEntries.Count; i++)
			{
				// Never true inside the loop condition, so it never breaks.
				if(i > CurrentListEntries.Count)
				{
					break;
				}

				if(!DoesTheWordStartWithOurSearch(CurrentListEntries[i].english, searchText))
				{
					if(CurrentListEntries[i].english[0] == '(' && searchText.Length > 0)
					{
						int parenthesisClosure = CurrentListEntries[i].english.IndexOf(')');

						string theSearchWord = CurrentListEntries[i].english.Substring(parenthesisClosure + 2, CurrentListEntries[i].english.Length - 2 - parenthesisClosure);

						if(!DoesTheWordStartWithOurSearch(theSearchWord, searchText))
						{
							CurrentListEntries.RemoveAt(i);
							// Step back after RemoveAt so the entry that slid into slot i is still
							// tested.
							i--;
						}
					}
					else
					{
						CurrentListEntries.RemoveAt(i);
						i--;
					}
				}
			}
		}


		//updating the results list, we only have 14 promo blocks on canvas, but uo to 100 entries per block
		if(CurrentListEntries.Count > 0) //we have words to put in blocks
		{
			WordSearchBlocks[0].SetActive(true); //there will be at least 1 block from any search so far ---- IMPORTANT more than 100 entries breaks this up
			TMP_Text blockText = WordSearchBlocks[0].GetComponent<TMP_Text>();
			int WordSearchBlockIndex = -1;

			for(int i = 1; i < CurrentListEntries.Count + 1; i++)
			{
				if(i == 1 || (i-1) % 100 == 0)  //activate new blocks every 100 on the list if there are 100 or more unique entries
				{
					WordSearchBlockIndex++;
					blockText = WordSearchBlocks[WordSearchBlockIndex].GetComponent<TMP_Text>();
					blockText.text = string.Empty; //not sure why empty others didnt from edit, but it works now

					WordSearchBlocks[WordSearchBlockIndex].SetActive(true); //activate another block for work search over 100 entries in the search list
				}
				print("the english =" + CurrentListEntries[i - 1].english);
				blockText.text += "<link=" + i + ">" + CurrentListEntries[i - 1].english.Replace("@", string.Empty) + "</link>" + System.Environment.NewLine;
			 }

			//forcing the last block to update so we can use the layoututility after
			LayoutRebuilder.ForceRebuildLayoutImmediate(WordSearchBlocks[WordSearchBlockIndex].GetComponent<RectTransform>());

			//close the rest of the blocks
			for(int i = WordSearchBlockIndex + 1; i < WordSearchBlocks.Length; i++)
			{
				WordSearchBlocks[i].SetActive(false);
			}

			RecalibrateBlocksAndContainer();
		}
		else //we have no words to put in blocks because the search was to far down on the alphabet for some results
		{
			WordSearchBlocks[0].SetActive(true);
			// The searched text is appended after the colour tag, so any rich-text tags it
			// contains are parsed.
			WordSearchBlocks[0].GetComponent<TMP_Text>().text = "<color=red> No words found containing </color>" + searchText;

			WordSearch_Container.sizeDelta = Vector2.zero;

			//close the rest of the blocks
			for(int i = 1; i < WordSearchBlocks.Length; i++)
			{
				WordSearchBlocks[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Despite the name this is a case-insensitive substring test, not a prefix test; the length
	/// check only skips words shorter than the search.
	/// </summary>
	public bool DoesTheWordStartWithOurSearch (string Word, string Search)
	{
		//input can't be longer than the current choice
		if (Word.Length < Search.Length)
		{
			return false;
		}

		//lowercase for case insenstive test
		if(Word.ToLower().Contains(Search.ToLower()))
		{
			return true;
		}

		return false;
	}

	//Callback to tell us what block was clicked, we send it from the own block code and why we are passing it in
	public void WordClicked(TMP_Text newTextBlock)
	{
		print(" WORDclicked +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
		//we will only do this is if the last focused word isn't the same as the current word
		if(SelectedWordID != -1 && (SelectedWordID != LastGoodID || newTextBlock != oldTextBlock))
		{
			LastGoodID = SelectedWordID; //to make sure we don't click on the same word twice in a row

			// Reads links from the block last hovered, not from newTextBlock, so both must be the
			// same block for the id to match.
			TMP_LinkInfo theWordInfo = theTextFromBlock.textInfo.linkInfo[SelectedWordID];

			//Convert TMP string to a unity string
			string newString = theWordInfo.GetLinkID();

			//We need to convert back to an int so we can use our list with it
			CompleteWordListIndex = int.Parse(newString) - 1; //subtract 1 so we hit the right entry back in our search arrray

			//Populating Text parts in content frame at the bottom of the scene
			englishText.text = CurrentListEntries[CompleteWordListIndex].english;
			greekText.text = CurrentListEntries[CompleteWordListIndex].greek;
			lessonText.text = CurrentListEntries[CompleteWordListIndex].lesson;

			//Changing the colour back on text in last block if we are switching from a different header
			if(oldTextBlock != null)
			{
				oldTextBlock.text = oldTextBlock.text.Replace("<color=#009900>", string.Empty);
				// Only tags written by this method are removed, so the remaining text matches what
				// was built.
				oldTextBlock.text = oldTextBlock.text.Replace("</color=#009900>", string.Empty);
			}

			//We then change the colour of the text we pressed in the content frame
			startingIndex = newTextBlock.text.IndexOf("<link=" + newString + ">");
			newTextBlock.text = newTextBlock.text.Insert(startingIndex,"<color=#009900>");

			//we find the closing </link> after the starting index
			endingIndex = newTextBlock.text.IndexOf("</link>", startingIndex);
			newTextBlock.text = newTextBlock.text.Insert(endingIndex,"</color=#009900>");

			oldTextBlock = newTextBlock; //for when we want to go find the old block to remove colour on when words are clicked in the list
		}
	}

	/// <summary>
	/// Each entry starts a new coroutine and overwrites the handle, so exit only stops the latest
	/// one.
	/// </summary>
	public void CursorEnteredWordList(TMP_Text theTextBlock)
	{
		HighlightWordsCoroutine = HighlightWords_coroutine(theTextBlock);
		StartCoroutine(HighlightWordsCoroutine);
	}

	public void CursorExitedWordList(TMP_Text theTextBlock)
	{
		StopCoroutine(HighlightWordsCoroutine);
		Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
		CursorControllerStatic.CursorToDefault();
		SelectedWordID = -1;
		isCursorHand = false;

		//remove the link <color=blue> tag if we have one
		theTextBlock.text = theTextBlock.text.Replace("<color=blue>", string.Empty);
		theTextBlock.text = theTextBlock.text.Replace("</color=blue>", string.Empty);
	}

	/// <summary>
	/// Polls every 0.1 s instead of every frame; the hovered word is wrapped in a blue colour tag
	/// and the tag is removed again when the mouse leaves the word or moves to another.
	/// </summary>
	IEnumerator HighlightWords_coroutine(TMP_Text theTextBlock)
	{
		WaitForSeconds tenthOfASecond = new WaitForSeconds(0.1f);

		while(true)
		{
			int linkIndex = TMP_TextUtilities.FindIntersectingLink(theTextBlock, Input.mousePosition, null);

			if(linkIndex != -1) //mouse is over word in the list
			{
				// Comparing with SelectedWordID keeps one word from being re-tagged on every poll
				// while the mouse rests on it.
				if(linkIndex != SelectedWordID) //entere new word with the mouse, only activate once per entrance to a word
				{
					if(isCursorHand)
					{
						theTextBlock.text = theTextBlock.text.Replace("<color=blue>", string.Empty);
						theTextBlock.text = theTextBlock.text.Replace("</color=blue>", string.Empty);
					}
					else
					{
						CursorControllerStatic.CursorToFinger();
						isCursorHand = true;
					}

					SelectedWordID = linkIndex;

					//Get the Link Info for the Selected Word
					TMP_LinkInfo theWordInfo = theTextBlock.textInfo.linkInfo[SelectedWordID];

					//Convert TMP string to a unity string
					string newString = theWordInfo.GetLinkID();

					startingIndex = theTextBlock.text.IndexOf("<link=" + newString + ">");
					theTextBlock.text = theTextBlock.text.Insert(startingIndex,"<color=blue>");

					//we find the closing </link> after the starting index
					endingIndex = theTextBlock.text.IndexOf("</link>", startingIndex);
					// Closed with "</color=blue>", the tag that every removal of the blue colour takes out.
					theTextBlock.text = theTextBlock.text.Insert(endingIndex,"</color=blue>");

					theTextFromBlock = theTextBlock;
				}
			}
			else if(SelectedWordID != -1)
			{
				CursorControllerStatic.CursorToDefault();
				isCursorHand = false;

				//remove the link <color=blue> tag if we have one
				theTextBlock.text = theTextBlock.text.Replace("<color=blue>", string.Empty);
				theTextBlock.text = theTextBlock.text.Replace("</color=blue>", string.Empty);

				SelectedWordID = -1;
			}
			yield return tenthOfASecond;
		}
	}

	//----------------------ALPHABET STUFF ----------------------------------

	public void LoadTheAlphabetList(int alphabetIndex)
	{
			ClearInfoParts();

			bool foundAtLeastOne = false;

			CurrentListEntries.Clear();

			//Turning back the colour on the last letter button
			if(LastPressedLetterID != -1)
			{
				AlphabetStrip.GetChild(LastPressedLetterID).GetComponent<TMP_Text>().color = Color.white;
			}

			LastPressedLetterID = alphabetIndex;
			AlphabetStrip.GetChild(LastPressedLetterID).GetComponent<TMP_Text>().color = Orange;

			// alphabetIndex 0 gives 'a' (97), 1 gives 'b', and so on; the strip child at the same
			// index is tinted.
			char desiredChar = System.Convert.ToChar(alphabetIndex + 97);

			Debug.Log(desiredChar);

			Debug.Log(MasterWordListEntries.Count);

			for(int i = 0; i < MasterWordListEntries.Count; i++)
			{
				Debug.Log(MasterWordListEntries[i].english[0]);

				// Bold tags are removed from the master entries themselves, so the change lasts
				// for later searches.
				MasterWordListEntries[i].english = MasterWordListEntries[i].english.Replace("<b>", "");
				MasterWordListEntries[i].english = MasterWordListEntries[i].english.Replace("</b>", "");

				//code line to handle paranthesis elements on list to allow stuff like np = (proper noun) np to be found by a search for np
				if(MasterWordListEntries[i].english[0] == '(')  
				{  
					int nextSpace = MasterWordListEntries[i].english.IndexOf(')');
					 string desiredString = MasterWordListEntries[i].english.Substring(nextSpace + 2, MasterWordListEntries[i].english.Length - 2 - nextSpace);

					 if(desiredString[0] == desiredChar)
					{
						CurrentListEntries.Add(MasterWordListEntries[i]);
					}
				}

				// The early break assumes the master list is sorted so that all words with one
				// first letter are contiguous.
				if(MasterWordListEntries[i].english[0] == desiredChar || MasterWordListEntries[i].english[0] == char.ToUpper(desiredChar)) //we generated the right letter for the list from the alphabet coll clicked
				{
					CurrentListEntries.Add(MasterWordListEntries[i]);

					foundAtLeastOne = true; //we are in the words but haven't run out of the alphabet, we don't want to continue to loop if the words are finished as it saves main thread execution time - big effect on ipad
				}
				else if(foundAtLeastOne) //we have found the section of words we need, and are now going outside the acceptable letters, so we can stop the foor loop to reduce processing power
				{
					break;
				}
			}

			for(int i = 0; i < CurrentListEntries.Count; i++)
			{
				// Text after '=' replaces the greek field, and the english is cut at the first
				// '='; both changes go to a copy, so the master entries stay whole.
				string[] templist = CurrentListEntries[i].english.Split("=");
				CurrentListEntries[i] = new WordSearchEntry { greek = CurrentListEntries[i].greek, lesson = CurrentListEntries[i].lesson };
				CurrentListEntries[i].english = templist[0];

				if(templist.Length > 1)
				{
					CurrentListEntries[i].greek = templist[1];
				}
			}

			 Debug.Log(CurrentListEntries.Count);

			// With no matches the blocks are closed, as before the first letter.
			if(CurrentListEntries.Count > 0)
			{
				WordSearchBlocks[0].SetActive(true);
				TMP_Text blockText = WordSearchBlocks[0].GetComponent<TMP_Text>();
				int WordSearchBlockIndex = -1;

				for(int i = 1; i < CurrentListEntries.Count + 1; i++)
				{
					if(i == 1 || (i-1) % 100 == 0)  //activate new blocks every 100 on the list if there are 100 or more unique entries
					{
						WordSearchBlockIndex++;
						blockText = WordSearchBlocks[WordSearchBlockIndex].GetComponent<TMP_Text>();
						blockText.text = string.Empty; //not sure why empty others didnt from edit, but it works now

						WordSearchBlocks[WordSearchBlockIndex].SetActive(true); //activate another block for work search over 100 entries in the search list
					}

					print("<link=" + i + ">" + CurrentListEntries[i - 1].english.Replace("@", string.Empty) + "</link>" + System.Environment.NewLine);
					blockText.text += "<link=" + i + ">" + CurrentListEntries[i - 1].english.Replace("@", string.Empty) + "</link>" + System.Environment.NewLine;
				 }

				//forcing the last block to update so we can use the layoututility after
				LayoutRebuilder.ForceRebuildLayoutImmediate(WordSearchBlocks[WordSearchBlockIndex].GetComponent<RectTransform>());

				//close the rest of the blocks
				for(int i = WordSearchBlockIndex + 1; i < WordSearchBlocks.Length; i++)
				{
					WordSearchBlocks[i].SetActive(false);
				}

				 RecalibrateBlocksAndContainer();
			}
			else
			{
				for(int i = 0; i < WordSearchBlocks.Length; i++)
				{
					WordSearchBlocks[i].SetActive(false);
				}
			}
	}
	//------------------------------------------UNIT LESSON STUFF---------------------------

	[HideInInspector]
	public int UnitSelected = -1;

	private const int numberOfLessonsPerUnit = 5;

	public GameObject SelectByLessonButtonsContainer;

	public GameObject BlackBackGround;
	public GameObject ColourBackGround;

	/// <summary>
	/// Loads one lesson file whose lines read english$greek (the word list's format).
	/// </summary>
	public void LoadTheUnitLessonList(int _buttonindex) //take a unit and lesson and populate the cool string
	{
		Debug.Log(_buttonindex);

		int buttonIndex = UnitSelected * numberOfLessonsPerUnit + _buttonindex;

		print("LoadTheUnitLessonList");

		// Moves the scroll area and bar top edges down to make room for the lesson label.
		scrollAreaRect.offsetMax = new Vector2(scrollAreaRect.offsetMax.x, -70);

		wordSearchScrollBar.GetComponent<RectTransform>().offsetMax = new Vector2(wordSearchScrollBar.GetComponent<RectTransform>().offsetMax.x, -70);

		 ModuleLessonLabel.SetActive(true);
		
		ModuleLessonLabel.GetComponent<TMP_Text>().text =  wordListManager.wordsData.EnglishGreekTextLessonList[buttonIndex].name.Replace("_", " ") ;
		
		ClearInfoParts();

		CurrentListEntries.Clear();

		WordSearch_Container.anchoredPosition = Vector2.zero;

		string[] splitNames = wordListManager.wordsData.EnglishGreekTextLessonList[buttonIndex].text.Split("\r\n".ToCharArray());

		List<string> newlist = new List<string>();

		//Getting rid of the empty spaces in the list
		for(int i = 0; i < splitNames.Length; i++)
		{
			if(splitNames[i] != string.Empty)
			{
				newlist.Add(splitNames[i]);
				print(splitNames[i]);
			}
		}

		//Populating the Master list to my custom class
		for(int i = 0; i < newlist.Count; i++)
		{
			WordSearchEntry tempEntry = new WordSearchEntry();

			string[] templist = newlist[i].Split('$');

			tempEntry.english = templist[0].Replace("<b>", "").Replace("</b>", "");
			// The parts after the English (English$Greek$more) are joined back with '=', as the word
			// list does; a line without '$' has an empty Greek text.
			tempEntry.greek = string.Join("=", templist.Skip(1));
			
			string nameOfCurrentWordList = wordListManager.wordsData.EnglishGreekTextLessonList[buttonIndex].name;

			print("WORK NEEDD HERE " + nameOfCurrentWordList);

			// The line's position in the lesson file.
			tempEntry.internalIndex = i;

			CurrentListEntries.Add(tempEntry);
		}


		//updating the results list, we only have 14 promo blocks on canvas, but uo to 100 entries per block
		if(CurrentListEntries.Count > 0) //we have words to put in blocks
		{
			WordSearchBlocks[0].SetActive(true); //there will be at least 1 block from any search so far ---- IMPORTANT more than 100 entries breaks this up
			TMP_Text blockText = WordSearchBlocks[0].GetComponent<TMP_Text>();
			int WordSearchBlockIndex = -1;

			for(int i = 1; i < CurrentListEntries.Count + 1; i++)
			{
				if(i == 1 || (i-1) % 100 == 0)  //activate new blocks every 100 on the list if there are 100 or more unique entries
				{
					WordSearchBlockIndex++;
					blockText = WordSearchBlocks[WordSearchBlockIndex].GetComponent<TMP_Text>();
					blockText.text = string.Empty; //not sure why empty others didnt from edit, but it works now

					WordSearchBlocks[WordSearchBlockIndex].SetActive(true); //activate another block for work search over 100 entries in the search list
				}

				blockText.text += "<link=" + i + ">" + CurrentListEntries[i - 1].english.Replace("@", string.Empty) + "</link>" + System.Environment.NewLine;
			 }

			//forcing the last block to update so we can use the layoututility after
			WordSearchBlocks[WordSearchBlockIndex].GetComponent<TMP_Text>().ForceMeshUpdate();
			LayoutRebuilder.ForceRebuildLayoutImmediate(WordSearchBlocks[WordSearchBlockIndex].GetComponent<RectTransform>());

			//close the rest of the blocks
			for(int i = WordSearchBlockIndex + 1; i < WordSearchBlocks.Length; i++)
			{
				WordSearchBlocks[i].SetActive(false);
			}

			 RecalibrateBlocksAndContainer();
		}

		ShowItemsForLessonUnitSearchList();
	}

	//Clicked the works tab in pep unit lessons reset some variables for safety
	public void ResetTheSearchTab()
	{
		print("ResetTheSearchTab");

		scrollAreaRect.offsetMax = new Vector2(scrollAreaRect.offsetMax.x, -109f);

		wordSearchScrollBar.GetComponent<RectTransform>().offsetMax = new Vector2(wordSearchScrollBar.GetComponent<RectTransform>().offsetMax.x, -116);

		ModuleLessonLabel.SetActive(false);

		ClearInfoParts();

		WordSearch_Container.anchoredPosition = Vector2.zero;

		if(itemsHidden)
		{
			ShowItemsForLessonUnitSearchList();
		}

		wordInput.text = string.Empty;

		// An empty search matches every entry and refills the blocks from the master list.
		GenerateListThatStartsWith(string.Empty, true);
	}

	public void ResetTheAlphabetTab()
	{
		print("ResetTheAlphabetTab");

		scrollAreaRect.offsetMax = new Vector2(scrollAreaRect.offsetMax.x, -146f);

		wordSearchScrollBar.GetComponent<RectTransform>().offsetMax = new Vector2(wordSearchScrollBar.GetComponent<RectTransform>().offsetMax.x, -148f);

		ModuleLessonLabel.SetActive(false);

		ClearInfoParts();

		WordSearch_Container.anchoredPosition = Vector2.zero;

		if(itemsHidden)
		{
			ShowItemsForLessonUnitSearchList();
		}

		if(LastPressedLetterID != -1)
		{
			AlphabetStrip.GetChild(LastPressedLetterID).GetComponent<TMP_Text>().color = Color.white;
			LastPressedLetterID = -1;
		}

		for(int i = 0; i < WordSearchBlocks.Length; i++)
		{
			 WordSearchBlocks[i].SetActive(false);
		}
	}

	public void ResetTheLessonTab()
	{
		ModuleLessonLabel.SetActive(false);

		WordSearch_Container.anchoredPosition = Vector2.zero;

		wordSearchScrollBar.GetComponent<RectTransform>().offsetMax = new Vector2(wordSearchScrollBar.GetComponent<RectTransform>().offsetMax.x, -216);

		ClearInfoParts();

		if(!itemsHidden)
		{
			HideItemsForLessonUnitSearchList();
		}
	}

	//-----------------------------LESSON & ALPHABET COMMON STUFF

	public void HideItemsForLessonUnitSearchList()
	{
		itemsHidden = true;

		//Clearing up text parts
		englishText.text = string.Empty;
		greekText.text = string.Empty;
		lessonText.text = string.Empty;

		scrollArea.SetActive(false);
		wordSearchScrollBar.SetActive(false);
	}

	public void ShowItemsForLessonUnitSearchList()
	{
		itemsHidden = false;

		scrollArea.SetActive(true);
		wordSearchScrollBar.SetActive(true);

		SelectByLessonButtonsContainer.SetActive(false);

		BlackBackGround.SetActive(false);
		ColourBackGround.SetActive(false);
	}

	//---------------------------------------------

	IEnumerator ResizeContainerAfterAFrame(int blockIndex)
	{
		print(blockIndex);
		print(WordSearchBlocks[blockIndex].name);
		print(WordSearchBlocks[blockIndex].GetComponent<RectTransform>().rect.height);

		yield return new WaitForSeconds (0.2f);

		float reszsedHeight = WordSearchBlocks[blockIndex].GetComponent<RectTransform>().rect.height - WordSearchBlocks[blockIndex].GetComponent<RectTransform>().anchoredPosition.y;

			 print(reszsedHeight);

		WordSearch_Container.sizeDelta = new Vector2(WordSearch_Container.sizeDelta.x, reszsedHeight);
		WordSearch_Container.anchoredPosition = Vector2.zero;

		float bigValue = 1f / (reszsedHeight / 50f);

		for(int i = 0; i < blockIndex + 1; i++)
		{
			WordSearchBlocks[i].GetComponent<WordSearchVerticalScroll>().AddValue = bigValue;
		}
	}


	//Called by the unit selection button, caches the unit index, change the label in the scroll view, calls hide list for safety in case showing
	internal void UnitSelectionMade(int unitIndex)
	{
		UnitSelected = unitIndex;

		 ModuleLessonLabel.GetComponent<TMP_Text>().text = string.Empty;

		if(!itemsHidden)
		{
			HideItemsForLessonUnitSearchList();
		}
	}

	[SerializeField]
	int blockSpacing = 10;

	internal void RecalibrateBlocksAndContainer()
	{
		StartCoroutine(RecalibrateBlocksAndContainer_coroutine());
	}

	/// <summary>
	/// Waits a frame so the layout has sized the blocks before they are read, then stacks each
	/// active block under the previous one with blockSpacing between them.
	/// </summary>
	IEnumerator RecalibrateBlocksAndContainer_coroutine()
	{
		yield return null;
		float currentHeight = (WordSearchBlocks[0].transform as RectTransform).sizeDelta.y + blockSpacing;

		for(int i = 1; i < WordSearchBlocks.Length; i++)
		{
			yield return null;

			// Stops at the first inactive block, which assumes active blocks are contiguous from
			// index 0.
			if(!WordSearchBlocks[i].activeInHierarchy)
				break;
			
			(WordSearchBlocks[i].transform as RectTransform).anchoredPosition = Vector2.down * currentHeight;
			currentHeight += (WordSearchBlocks[i].transform as RectTransform).sizeDelta.y + blockSpacing;
		}

		// Takes off the spacing added after the last block.
		currentHeight -= blockSpacing;

		WordSearch_Container.sizeDelta = new Vector2(700, currentHeight);
	}

	public class WordSearchEntry
	{
		public string english;
		public string greek;
		public string lesson;

		public int internalIndex;

	}
}
