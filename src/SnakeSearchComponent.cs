/*
 * Runs one word-search grid. The tiles are the children of the first child, laid out row by row
 * with LettersPerRow per row, and each SnakeSearchTile forwards its press to ReceiveClick. Two
 * presses mark the ends of a horizontal or vertical run; the letters between them are joined and
 * compared with hiddenWords, and a match shows that word's highlight. Words whose highlight starts
 * inactive are the ones to find, and isHidden tracks them. Checking and unchecking update the
 * active and checked counts on the shared SnakeSearchLogic.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(HandCursorUI))]
public class SnakeSearchComponent : MonoBehaviour
{
    [Tooltip("Syrovan Briretra")]
    public int LettersPerRow;
    public SnakeSearchLogic SnakeLogic;
    public string[] hiddenWords;
    /// <summary>
    /// Parallel to hiddenWords: highlightImages[i] marks hiddenWords[i] in the grid.
    /// </summary>
    public GameObject[] highlightImages;
    /// <summary>
    /// True for each word still to be found; sized to hiddenWords and filled in Start from the
    /// highlights that are inactive.
    /// </summary>
    public bool[] isHidden;
    public Color DefaultTileColor = Color.white;
    /// <summary>
    /// Sibling indices of the first and second pressed tiles; -1 means no tile is chosen.
    /// </summary>
    public int firstIndex;
    public int secondIndex;
    Transform grid;
    public bool[] isDisabled;
    /// <summary>
    /// Words the learner has found in this grid; the first find raises
    /// SnakeLogic.NumberOfSlotsActive.
    /// </summary>
    public int revealedWords;
    public SoloCheckButton checkButton;
    public OrangeBlueToggleButton showCorrectButton;
    public void Start()
    {
        grid = transform.GetChild(0);
        isDisabled = new bool[grid.childCount];
        isHidden = new bool[hiddenWords.Length];

        // A highlight already active at start marks its word as given, so that word is never
        // hidden; highlightImages must not be longer than hiddenWords, because isHidden is sized
        // by hiddenWords.
        for (int i = 0; i < highlightImages.Length; i++)
        {
            if (!highlightImages[i].activeInHierarchy)
            {
                isHidden[i] = true;
            }
        }

        firstIndex = -1;
        secondIndex = -1;
    }
    /// <summary>
    /// The first click marks a start tile yellow; the second reads the letters between the two
    /// tiles, row-wise if both sit in the same row and column-wise if both sit in the same column.
    /// </summary>
    public void ReceiveClick(SnakeSearchTile tilesScript)
    {
        if (firstIndex == -1)
        {
            // The sibling index is the tile's position in the grid, and the row and column math
            // below depends on it.
            firstIndex = tilesScript.transform.GetSiblingIndex();
            if (firstIndex != -1)
            {
                tilesScript.SetTileToYellow();
            }
        }
        else
        {
            secondIndex = tilesScript.transform.GetSiblingIndex();
            Debug.Log(secondIndex);
            if (secondIndex != -1)
            {
                // Pressing the start tile a second time cancels the selection.
                if (firstIndex == secondIndex)
                {
                    grid.GetChild(firstIndex).GetComponent<SnakeSearchTile>().SetTileToWhite();
                    firstIndex = -1;
                    secondIndex = -1;
                    return;
                }

                string theFormedWord = string.Empty;
                Debug.Log(Mathf.FloorToInt((float)firstIndex / LettersPerRow));
                Debug.Log(Mathf.FloorToInt((float)secondIndex / LettersPerRow));
                // The row is index / LettersPerRow; e.g. with 5 letters per row, tiles 7 and 9 are
                // both in row 1 and form the run 7, 8, 9.
                if (Mathf.FloorToInt((float)firstIndex / LettersPerRow) == Mathf.FloorToInt((float)secondIndex / LettersPerRow))
                {
                    Debug.Log("same lines");
                    //horizontal 
                    if (secondIndex < firstIndex)
                    {
                        // Swapping so that firstIndex is the lower index reads the word left to
                        // right, whichever end was pressed first.
                        int oldFirstIndex = firstIndex;
                        firstIndex = secondIndex;
                        secondIndex = oldFirstIndex;
                    }
                    Debug.Log(firstIndex + " " + secondIndex);
                    for (int i = firstIndex; i <= secondIndex; i++)
                    {
                        // The first child of each tile holds its letter as a TMP_Text.
                        theFormedWord = theFormedWord + grid.GetChild(i).GetChild(0).GetComponent<TMP_Text>().text;
                    }
                    CheckIfWordIsCorrect(theFormedWord);
                }
                //vertical -- 
                else if (firstIndex % LettersPerRow == secondIndex % LettersPerRow)
                {
                    // Both tiles are in the same column when their indices leave the same
                    // remainder; e.g. with 5 per row, tiles 2 and 17 are in column 2, and the loop
                    // reads 2, 7, 12, 17.
                    int oldFirstIndex;
                    if (firstIndex > secondIndex)
                    {
                        oldFirstIndex = firstIndex;
                        firstIndex = secondIndex;
                        secondIndex = oldFirstIndex;
                    }

                    // Each step of LettersPerRow moves down one row.
                    for (int i = firstIndex; i < secondIndex + 1; i = LettersPerRow + i)
                    {
                        theFormedWord = theFormedWord + grid.GetChild(i).GetChild(0).GetComponent<TMP_Text>().text;
                        Debug.Log(theFormedWord);
                    }
                    CheckIfWordIsCorrect(theFormedWord);

                }
            }
            // After a match, or two tiles in neither one row nor one column, the indices are still
            // set, so every tile in the index range is reset to the default color here; after a
            // miss CheckIfWordIsCorrect has already cleared them and this block does nothing.
            if (firstIndex != -1 && secondIndex != -1)
            {
                if (firstIndex > secondIndex)
                {
                    int oldFirstIndex = firstIndex;
                    firstIndex = secondIndex;
                    secondIndex = oldFirstIndex;
                }
                // Only the start tile was made yellow, so resetting the whole index range covers
                // it whatever the direction of the run.
                for (int i = firstIndex; i <= secondIndex; i++)
                {
                    grid.GetChild(i).GetComponent<SnakeSearchTile>().SetTileToWhite();
                }
                firstIndex = -1;
                secondIndex = -1;
            }
        }
    }

    /// <summary>
    /// A match of a word not found yet shows that word's highlight and counts it; only the first
    /// find in this grid raises the shared active-slot count.
    /// </summary>
    private void CheckIfWordIsCorrect(string theFormedWord)
    {
        Debug.Log(theFormedWord);
        int index = -1;
        for (int i = 0; i < hiddenWords.Length; i++)
        {
            if (hiddenWords[i] == theFormedWord)
            {
                index = i;
                break;
            }
        }
        // A word not in the list, or one already found, counts as a miss: both end tiles are reset
        // and the selection is cleared, which makes ReceiveClick skip its own reset.
        if (index == -1 || !isHidden[index])
        {
            grid.GetChild(firstIndex).GetComponent<SnakeSearchTile>().SetTileToWhite();
            grid.GetChild(secondIndex).GetComponent<SnakeSearchTile>().SetTileToWhite();
            firstIndex = -1;
            secondIndex = -1;
        }
        else
        {
            // On a hit the indices stay set, and ReceiveClick then resets the tile colors.
            highlightImages[index].SetActive(true);
            isHidden[index] = false;
            revealedWords = revealedWords + 1;
            if (revealedWords == 1)
            {
                checkButton.EnableSmallButton();
                SnakeLogic.NumberOfSlotsActive++;
            }
            // Once no word is left hidden, the tiles stop receiving raycasts, so the grid ignores
            // further presses.
            if (AllWordsFound())
            {
                DisableAllTheTiles();
            }
        }
     
    }

    private void DisableAllTheTiles()
    {
        for (int i = 0; i < grid.childCount; i++)
        {
            grid.GetChild(i).GetComponent<RawImage>().raycastTarget = false;
        }
    }
    public void CheckButtonPressed(bool playSound)
    {
        // isSelected is flipped here, so calls alternate between checking and unchecking this
        // grid.
        checkButton.isSelected = !checkButton.isSelected;
        if (checkButton.isSelected)
        {
            // Tiles are locked while the grid is checked; SoloUnCheck unlocks them unless every
            // word is found.
            DisableAllTheTiles(); 
            if (playSound)
            {
                SoundManager_static.PlayExerciseResult(SoloCheck());
            }
            else
            {
                SoloCheck();
            }
            // SnakeLogic then walks every grid to decide whether the whole task can conclude.
            SnakeLogic.CheckIfAllAreChecked();
        }
        else
        {
            SoloUnCheck();
            ButtonActions.SilentlyUntoggle(UIButton.Check);
        }
    }

    public void SoloUnCheck()
    {
        // Reverses the increment in SoloCheck; the setter on SnakeLogic recomputes the shared
        // check button.
        SnakeLogic.NumberOfSlotsChecked--;
        if (!AllWordsFound())
        {
            EnableAllTiles();
        }
        if (revealedWords>0)
        {
            checkButton.ChangeToCheckBlue();
             
        }
        // If the missing words were on show, they are hidden again when the show-correct button is
        // deactivated.
        if (showCorrectButton.gameObject.activeInHierarchy)
        {
            showCorrectButton.SetButtonColorToBlue();
            showCorrectButton.gameObject.SetActive(false);
            if(showCorrectButton.isSelected)
            {
                SoloReInstate();
                showCorrectButton.isSelected = false;
            }
        }
    }

    private void EnableAllTiles()
    {
        for (int i = 0; i < grid.childCount; i++)
        {
            grid.GetChild(i).GetComponent<RawImage>().raycastTarget = true;
        }
    }

    public bool AllWordsFound()
    {
        // Words found from the start count too, though revealedWords holds only the learner's finds.
        if (System.Array.IndexOf(isHidden, true) == -1)
        {
            return true;
        }
        return false;
    }
    public bool SoloCheck()
    {
        // Each call raises the shared checked count, and the setter then recomputes the shared
        // check button.
        SnakeLogic.NumberOfSlotsChecked++;
        // A half-made selection is dropped, so its yellow start tile doesn't stay on a checked
        // grid.
        if(firstIndex!=-1)
        {
            grid.GetChild(firstIndex).GetComponent<SnakeSearchTile>().SetTileToWhite();
            firstIndex = -1;
        }
        // The grid counts as correct only when every hidden word is found; partial finds show as
        // wrong and bring up the show-correct button.
        bool isCorrect = AllWordsFound();
        if (isCorrect)
        {
             
            checkButton.ChangeToCorrect();
            return true;

        }
        else
        {
             
            checkButton.ChangeToWrong();
            showCorrectButton.gameObject.SetActive(true);
            return false;
        }
       
    }
    public void ShowCorrectButtonPressed()
    {
        // A selected show-correct button shows the missing words; an unselected one hides them
        // again.
        if (showCorrectButton.isSelected)
        {
            ShowAllSolo();
            return;
        }
        SoloReInstate();
    }

    public void SoloReInstate()
    {
        for (int i = 0; i < highlightImages.Length; i++)
        {
            // Only words still hidden are turned off, so the learner's own finds stay highlighted.
            if(isHidden[i])
            {
                highlightImages[i].SetActive(false);
            }
           
        }
    }
    public void ShowAllSolo()
    {
        for (int i = 0; i < highlightImages.Length; i++)
        {
            // Only words still hidden are turned on, and isHidden stays unchanged, so
            // SoloReInstate can hide them again.
            if (isHidden[i])
            {
                highlightImages[i].SetActive(true);
            }
        }
    }
}
