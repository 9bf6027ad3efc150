/*
 * Shows a lesson's English and Greek word list in a fixed pool of WordListComponent rows.
 * AttemptToLoadWordListTextAsset picks the TextAsset from wordsData by lesson slot and scene
 * group, and switches the WordList button. InstantiateCanvas then parses the asset and fills rows
 * only when the index changed, and resets every row to English shown and Greek hidden. Each asset
 * line is split on '$' into parallel English and Greek lists that stay index-aligned with the
 * rows. ShowAndHideAll flips one column for all rows at once.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WordListManager : MonoBehaviour
{
    /// <summary>
    /// Index of the asset last parsed, or -1 before any load. It lets FirstLoadTasks skip work when
    /// the same list is reopened.
    /// </summary>
    private int lastLoadedWordList = -1;

    public GameMaster gameMaster;
    public WordsData wordsData;
    public List<WordListComponent> WordListEntries = new List<WordListComponent>();
    public GameObject content_Container;

    public List<string> EnglishSentencesList = new List<string>();
    public List<string> GreekSentencesList = new List<string>();

    public IEnumerator WaitingToloadImageCoroutine;

    private Vector2 englishThreeLinePosition = new Vector2(197f,-7f);
    private Vector2 englishNormalLinePosition = new Vector2(197f,22.4f);
    private Vector2 greekThreeLinePosition = new Vector2(1072f,-4f);
    private Vector2 greek1LinePosition = new Vector2(957f,-43.5f);

    const float lineIncreacement = 19.3f;

    public void FirstLoadTasks()
    {
        // index already includes the group offset added by AttemptToLoadWordListTextAsset, so
        // lessons in different groups never compare equal.
        if(lastLoadedWordList != index)
        {
            LoadTextAssetIntoList();
            GenerateListComponents();
            lastLoadedWordList = index;
        }
    }

    public int index;
    public string firstSoundHalf;
    public string alltext;
    public TextAsset LoadedTextAsset;
    public ToggleShowHide englishToggle;
    public ToggleShowHide greekToggle;

    public List<string> CleanEntries = new List<string>();

    public void LoadTextAssetIntoList()
    {
        // All three lists are cleared first so that a reload replaces their contents instead of
        // appending.
        CleanEntries.Clear();
        EnglishSentencesList.Clear();
        GreekSentencesList.Clear();

        // Splitting on both CR and LF turns "\r\n" into an empty entry, which the loop below drops.
        string[] entries = LoadedTextAsset.text.Split("\r\n".ToCharArray());
        for (int i = 0; i < entries.Length; i++)
        {
            if (entries[i] != string.Empty)
            {
                CleanEntries.Add(entries[i]);
            }
        }

        for (int i = 0; i < CleanEntries.Count; i++)
        {
            string sentence = CleanEntries[i];

            // Line format is "English$Greek" or "English$Greek$more"; the parts after the English
            // are joined with "=", and a line without "$" has an empty Greek text, so every line
            // adds one entry to each list.
            string[] splitEntryandSound = sentence.Split('$');
            EnglishSentencesList.Add(splitEntryandSound[0]);
            GreekSentencesList.Add(string.Join("=", splitEntryandSound.Skip(1)));
            print(sentence);

        }
    }
    private void GenerateListComponents()
    {
        // Fills one row per sentence, starting at row 0, and hides the rest.
        GenerateListComponentsFromTo(0, EnglishSentencesList.Count);
    }
    //fills and shows the necessary ListComponents and hides the rest
    private void GenerateListComponentsFromTo(int start, int end)
    {
        // Row i shows sentence pair i, and the Greek text loses leading whitespace left after '$'.
        // ForceMeshUpdate makes TextMeshPro rebuild that text's geometry immediately.
        for (int i = start; i < end; i++)
        {
            print(i);

            WordListEntries[i].EnglishText.text = EnglishSentencesList[i];
            print(WordListEntries[i].EnglishText.text);
            WordListEntries[i].GreekText.text = GreekSentencesList[i].TrimStart();

            if (!WordListEntries[i].gameObject.activeInHierarchy)
            {
                WordListEntries[i].gameObject.SetActive(true);
            }
            WordListEntries[i].GreekText.ForceMeshUpdate();

        }

        for (int i = end; i < WordListEntries.Count; i++)
        {
            WordListEntries[i].gameObject.SetActive(false);
        }

        // Height comes from the first unused row, whose anchored y grows negative downward, so a
        // row at y -840 gives 42 + 840 = 882. WordListEntries therefore needs at least one more
        // row than there are sentences.
        float lastyofbox = -WordListEntries[end].transform.GetComponent<RectTransform>().anchoredPosition.y;

        content_Container.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(1238.908f, (42f + lastyofbox));
    }

    public void ShowAndHideAll(ToggleShowHide toggleShowHide)
    {
        // ID 0 drives the English column and its button on child 0, and any other ID drives the
        // Greek column and its button on child 2. Every row changes, hidden ones included, with
        // its visibility flag and button pressed state kept in step.
        if (toggleShowHide.ID == 0)
        {
            if (toggleShowHide.isShow)
            {
                for (int i = 0; i < WordListEntries.Count; i++)
                {
                    WordListEntries[i].ShowEnglishText();
                    WordListEntries[i].isEnglishVisible = true;

                    WordListEntries[i].transform.GetChild(0).GetComponent<SimpleToggleButton>().SetToVisible();
                    WordListEntries[i].transform.GetChild(0).GetComponent<SimpleToggleButton>().isPressed = true;

                }
            }
            else
            {
                for (int i = 0; i < WordListEntries.Count; i++)
                {
                    WordListEntries[i].HideEnglishText();
                    WordListEntries[i].isEnglishVisible = false;

                    WordListEntries[i].transform.GetChild(0).GetComponent<SimpleToggleButton>().SetToHidden();
                    WordListEntries[i].transform.GetChild(0).GetComponent<SimpleToggleButton>().isPressed = false;

                }
            }
        }
        else
        {
            if (toggleShowHide.isShow)
            {
                for (int i = 0; i < WordListEntries.Count; i++)
                {
                    WordListEntries[i].ShowGreekText();
                    WordListEntries[i].isGreekVisible = true;

                    WordListEntries[i].transform.GetChild(2).GetComponent<SimpleToggleButton>().SetToVisible();
                    WordListEntries[i].transform.GetChild(2).GetComponent<SimpleToggleButton>().isPressed = true;

                }
            }
            else
            {
                for (int i = 0; i < WordListEntries.Count; i++)
                {
                    WordListEntries[i].HideGreekText();
                    WordListEntries[i].isGreekVisible = false;

                    WordListEntries[i].transform.GetChild(2).GetComponent<SimpleToggleButton>().SetToHidden();
                    WordListEntries[i].transform.GetChild(2).GetComponent<SimpleToggleButton>().isPressed = false;

                }
            }
        }
    }

    public void InstantiateCanvas()
    {
        FirstLoadTasks();
        ResetWordList();
    }

    public void ResetWordList()
    {
        // Scrolls the content back to the top and sets the two toggles by assigning their state
        // and sprite directly, English shown and Greek hidden.
        content_Container.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        englishToggle.isShow = true;
        englishToggle.imageComponent.sprite = englishToggle.toggleShow;
        greekToggle.isShow = false;
        greekToggle.imageComponent.sprite = greekToggle.toggleHide;

        // Only rows that hold a sentence are reset: English shown and pressed, Greek hidden and
        // unpressed.
        for (int i = 0; i < EnglishSentencesList.Count; i++)
        {
            WordListEntries[i].transform.GetChild(0).GetComponent<SimpleToggleButton>().SetToVisible();
            WordListEntries[i].transform.GetChild(0).GetComponent<SimpleToggleButton>().isPressed = true;

            WordListEntries[i].ShowEnglishText();
            WordListEntries[i].isEnglishVisible = true;

            WordListEntries[i].transform.GetChild(2).GetComponent<SimpleToggleButton>().SetToHidden();
            WordListEntries[i].transform.GetChild(2).GetComponent<SimpleToggleButton>().isPressed = false;

            WordListEntries[i].HideGreekText();
            WordListEntries[i].isGreekVisible = false;

        }
    }


    //picks the word list text asset for the specific lesson
    public void AttemptToLoadWordListTextAsset(int _index)
    {
        // Slots 0 to 4 pick a lesson within a group. Anything above 4 becomes -1, which clears the
        // asset and turns the WordList button off.
        if (_index > 4)
        {
            _index = -1;
        }
        index = _index;

        if (index == -1)
        {
            LoadedTextAsset = null;
            ButtonActions.TurnOff(UIButton.WordList);
        }
        else
        {
            // The group comes from the last loaded scene's path. "Lessons_6-10." adds 5 and
            // "Lessons_11-15." adds 10, so slot 2 in the second group reads entry 7.
            string _pathPlusScene = SceneManager.GetSceneAt(SceneManager.sceneCount - 1).path;
            if (_pathPlusScene.Contains("Lessons_6-10."))
            {
                index += 5;
            }
            else
            if (_pathPlusScene.Contains("Lessons_11-15."))
            {
                index += 10;
            }
            print("Secondindex ====" + index);

            // A loaded asset is swapped only when the entry differs. A null entry clears it and
            // turns the button off, while a non-null entry is assigned without calling TurnOn.
            if (LoadedTextAsset != null)
            {
                if (LoadedTextAsset != wordsData.EnglishGreekTextLessonList[index])
                {
                    if (wordsData.EnglishGreekTextLessonList[index] != null)
                    {
                        LoadedTextAsset = wordsData.EnglishGreekTextLessonList[index];
                    }
                    else
                    {
                        LoadedTextAsset = null;
                        ButtonActions.TurnOff(UIButton.WordList);
                    }

                }
            }
            else
            {
                // With nothing loaded, a non-null entry is loaded and the button turned on. A null
                // entry leaves the asset and the button unchanged.
                if (wordsData.EnglishGreekTextLessonList[index] != null)
                {
                    LoadedTextAsset = wordsData.EnglishGreekTextLessonList[index];
                    ButtonActions.TurnOn(UIButton.WordList);
                }

            }
        }
    }
}
