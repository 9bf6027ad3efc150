/*
 * Runs a timed multiple-choice quiz. StartGamePressed resets lives, stars and messages, and
 * PickASentence shows the next entry with its answers shuffled. Each answer runs a coroutine that
 * shows a coloured DelayBar countdown on the chosen button before it moves on. A correct answer
 * removes the entry from the order list and lights a gold star. Three wrong answers end the game
 * in failure, and answering every entry correctly ends it in victory. wordStep,
 * randomIndexListOfSentences and randomAnswerSequence are shared by PickASentence and the answer
 * coroutine and must stay in step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class QuizGrammarGame : MonoBehaviour, IGrammarGame, IOptionReceiver
{
    
     [Header("Quiz Components")]
   public TMP_Text theQuestion;
   
   public TMP_Text theSentence;
   public RawImage imageHolder;
   public TMP_Text[] AnswerText;
   public GameObject[] AnswerButtons;
   public GameObject QuizComponents;
   public TMP_Text QuestionIndicator;
   public Transform lifeImagesContainer;
   public Canvas celebrationCanvas;

   public GameObject[] VisualizeGold;

   List<bool> EnabledStatus;

   public AudioClip selectedSound;

   
   public GameObject StartingUIComponents;

   public TMP_Text endGameMessage;

   public string VictoryMessage;
   public string FailedMessage;

   int roundCounter = 0; 
   [HideInInspector]
   public bool skipIntro;

     public List<QuizEntry> QuizEntries = new List<QuizEntry>();
     public List<int> randomIndexListOfSentences = new List<int>();
     public List<int> randomAnswerSequence = new List<int>();
     int[] cash = new int[]{
         0,
         100,
         200,
         300,
         400,
         500,
         600,
         700,
         800,
         900,
         1000,
         1100,
         1200,
         1300}; 

    /// <summary>
    /// It starts at -1 because PickASentence increments it before reading.
    /// </summary>
    public int wordStep= -1; // the question step to be ansered
    int lifeCounter = 3;
    IEnumerator AnswerGivenCoroutine;

    WaitForSeconds oneSec = new WaitForSeconds(1);

    //timer stuff
    public int TimeBetweenQuestions = 10;
    WaitForSeconds TimeBetweenQuestionDelay;    
    public GameObject delayBar;
    DelayBar delayBarScript;
    Color myGreen = new Color(0, 0.4f, 0.2f, 1);

   

    public void Awake(){
     delayBarScript = delayBar.GetComponent<DelayBar>();
     TimeBetweenQuestionDelay = new WaitForSeconds(TimeBetweenQuestions);

     //INITIALIZING VISIBILITY OF THE GOLD STARS BACK TO DEFAULT
    EnabledStatus = new List<bool>();
    for (int i = 0; i < VisualizeGold.Length; i++)
        {
            // This snapshot of each star's starting active state lets every new game restore the
            // same pattern.
            EnabledStatus.Add(VisualizeGold[i].activeSelf);
        }

    }


    public void PlaySelectedSound()
    {
        SoundManager_static.PlaySpecificSound(selectedSound);
    }
   
    public void IntroTogglePressed(){
    skipIntro = !skipIntro;
    }
    //randomly select a senentence
    //shuffle the answers 

    //Call this when you start the quiz game
    public void StartGamePressed() {
       
       
       // PlaceTimer moves the bar under an answer button, so it is brought back under
       // QuizComponents here.
       delayBar.transform.SetParent(QuizComponents.transform);
       StartingUIComponents.SetActive(false);
       StartingUIComponents.transform.GetChild(1).gameObject.SetActive(false);
       StartCoroutine(StartGame_coroutine());
       
       for (int i = 0; i < VisualizeGold.Length; i++)
        {
            VisualizeGold[i].SetActive(EnabledStatus[i]);
        }

       endGameMessage.gameObject.SetActive(false);
       endGameMessage.text = string.Empty;
       for(int i = 0; i < 3; i++) {
        lifeImagesContainer.GetChild(i).gameObject.SetActive(true);
       }
       lifeCounter = 3;
       roundCounter = 0;
       celebrationCanvas.enabled = false;
    }

    public IEnumerator StartGame_coroutine() {

        print("starting");
        yield return null;
         QuizComponents.SetActive(true);
        // A new order of QuizEntries.Count entry indices is built, and wordStep is set to -1 so
        // the first pick reads position 0.
        randomIndexListOfSentences = MyGameUtilities.GenerateRandomList(0, QuizEntries.Count, QuizEntries.Count);
        
        wordStep = -1;
        PickASentence();

    }


    void PickASentence(){

        print("picking a sentence");
        wordStep++;
        Debug.Log(wordStep);
        QuestionIndicator.text = (roundCounter + 1).ToString();
         // After wrong answers, wordStep moves past entries that are still in the list. When it
         // runs off the end, it wraps to 0 and the remaining entries are reshuffled, so unanswered
         // entries come back.
         if (wordStep >= randomIndexListOfSentences.Count) 
        {
            print("in here sssss");
            wordStep = 0;
            randomIndexListOfSentences = MyGameUtilities.RandomizeExistingList(randomIndexListOfSentences);
        
        }

        QuizEntry myQuizEntry = QuizEntries[randomIndexListOfSentences[wordStep]];
        theQuestion.text = myQuizEntry.Question;
        theSentence.text = myQuizEntry.Sentence;
        // randomAnswerSequence maps a button position to the entry's original answer index. With
        // the sequence [2, 0, 1], button 0 shows Answers[2].
        randomAnswerSequence = MyGameUtilities.GenerateRandomList(0, myQuizEntry.Answers.Count, myQuizEntry.Answers.Count);
        for (int i = 0; i < myQuizEntry.Answers.Count; i++) {
            AnswerText[i].text = myQuizEntry.Answers[randomAnswerSequence[i]];
        }

        int currentActiveButtons = myQuizEntry.Answers.Count;
        // Buttons 0 and 1 always stay as they are. Buttons 2 and 3 follow the answer count, and
        // any other count leaves them as the previous entry set them.
        switch (currentActiveButtons) {
            case 2:
               AnswerButtons[2].SetActive(false);
               AnswerButtons[3].SetActive(false);
                break;
            case 3:
               AnswerButtons[2].SetActive(true);
               AnswerButtons[3].SetActive(false);
                break;
            case 4:
               AnswerButtons[2].SetActive(true);
               AnswerButtons[3].SetActive(true);
                break;
            default:
                break;

        }

        print("in here @@@@@");
        if (myQuizEntry.QuestionImage != null) {
            imageHolder.texture = myQuizEntry.QuestionImage;
            if (!imageHolder.gameObject.activeInHierarchy){
                imageHolder.gameObject.SetActive(true);}
         }
         else {imageHolder.gameObject.SetActive(false);}
        

         LeanTween.scaleX(theQuestion.gameObject, 1.2f, 0.6f).setEasePunch();
         LeanTween.scaleX(theSentence.gameObject, 1.2f, 0.6f).setEasePunch();

        delayBar.transform.SetParent(QuizComponents.transform);
       // Clicks are re-enabled here because AnswerGiven_coroutine turns them off, so only one
       // answer counts per question.
       foreach (var item in AnswerText){item.transform.parent.parent.GetComponent<Image>().raycastTarget = true;}
        
        


    }


    public void ReceiveSelectedOption(int option) {
        AnswerGiven(option);
    }

    public void AnswerGiven(int index) {

        // An earlier answer coroutine is stopped so that its pending PickASentence or EndGame call
        // does not also run.
        if(AnswerGivenCoroutine != null) {StopCoroutine(AnswerGivenCoroutine);}
        AnswerGivenCoroutine = AnswerGiven_coroutine(index);
        StartCoroutine(AnswerGivenCoroutine);
    }
    
    IEnumerator AnswerGiven_coroutine(int index) {
            

          foreach (var item in AnswerText){item.transform.parent.parent.GetComponent<Image>().raycastTarget = false;}
        
         // With the sequence [2, 0, 1] and correctIndex 0, only button 1 counts as correct.
         if (QuizEntries[randomIndexListOfSentences[wordStep]].correctIndex == randomAnswerSequence[index]) {
          
             PlaceTimer(true, index);
             roundCounter  ++;
             //so we are sure we are not repitiing the same sentence and wordstep will not be incremented in consequenece
             randomIndexListOfSentences.RemoveAt(wordStep);
             // roundCounter has just been increased, so round n lights VisualizeGold[n - 1]. The
             // star's active state is flipped rather than set.
             VisualizeGold[roundCounter -1].SetActive(!VisualizeGold[roundCounter - 1].activeInHierarchy);
              // With the order [4, 1, 3] and wordStep 0, entry 4 is removed and wordStep becomes
              // -1, so the next pick reads entry 1 at position 0.
              wordStep --;
            SoundManager_static.PlayExerciseResult(true);
             while(!delayBarScript.timeDelayComplete){
                yield return null;
             }
             // VisualizeGold needs at least QuizEntries.Count entries, because each correct answer
             // indexes it by roundCounter - 1.
             if (roundCounter == QuizEntries.Count){
                EndGame(true);
             }
            else {
            PickASentence();
            }
         }
        else { 
            PlaceTimer(false, index);
             lifeCounter --;
             SoundManager_static.PlayExerciseResult(false);
             // On the last life, the coroutine waits out the countdown and ends the game without
             // calling LoseALife.
             if (lifeCounter <= 0) {while(!delayBarScript.timeDelayComplete){yield return null;} EndGame(false); yield break;}
             LoseALife();
             while(!delayBarScript.timeDelayComplete){
                yield return null;
             }
             PickASentence();

         }
        

    }

    void PlaceTimer(bool isCorrect, int index){
        // The bar becomes the first sibling under the button's grandparent and copies the size and
        // position of the button's parent, so it sits behind the answer.
        delayBar.transform.SetParent(AnswerText[index].transform.parent.parent);
        delayBar.transform.SetAsFirstSibling();
        delayBar.transform.GetComponent<RectTransform>().sizeDelta =  (AnswerText[index].transform.parent as RectTransform).sizeDelta;
        delayBar.transform.GetComponent<RectTransform>().anchoredPosition =  (AnswerText[index].transform.parent as RectTransform).anchoredPosition;
        if (isCorrect) {
        delayBarScript.myImage.color = myGreen;}
        else {
        delayBarScript.myImage.color = Color.red;
        }
        delayBarScript.CountDown(TimeBetweenQuestions);
    }

    void LoseALife() {

        // This runs after lifeCounter drops: 3 to 2 hides child 0, and 2 to 1 hides child 1.
        lifeImagesContainer.GetChild(2 - lifeCounter).gameObject.SetActive(false);
    }

    public void EndGame(bool isvictory) {
        QuizComponents.SetActive(false);
        endGameMessage.gameObject.SetActive(true);
        if (isvictory) {
             endGameMessage.text = VictoryMessage;
        }
        else {
             endGameMessage.text = FailedMessage;
        }

        celebrationCanvas.enabled = true;
        StartingUIComponents.SetActive(true);
     }

    public bool ObjectHit(GameObject myObject)
    {
        return false;
    }

    //cleanup
    public void OnDisable(){
      celebrationCanvas.enabled = false;
      endGameMessage.gameObject.SetActive(false);
    }
}

/// <summary>
/// The switch in PickASentence only lays out 2 to 4 answers. correctIndex is the position of the
/// right answer in Answers before shuffling.
/// </summary>
[System.Serializable]
public class QuizEntry{
    public string Question;
    public string Sentence;
    public List<string> Answers;
    public Texture QuestionImage;
    public int correctIndex;
}
