/*
 * Hosts the persistent controllers and swaps module scenes. A load request starts a coroutine that
 * loads the new scene additively and unloads the previous module. It then wires the new scene's
 * PageManager, module logic and sound manager into the shared SceneDetails state. Check and
 * ShowAll then fan out to every entry of SceneDetails.moduleLogicArray, so a scene with a task
 * module must be loaded before they are called. Most scene and button state lives in static
 * holders such as SceneDetails, ButtonActions and SoundManager_static.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

[RequireComponent(typeof(WhiteboardInteraction))]
[RequireComponent(typeof(ButtonsSetUpController))]
[RequireComponent(typeof(PopUpCanvasesController))]
[RequireComponent(typeof(AVController))]
public class GameMaster : MonoBehaviour
{
   public int targetFrame = 100;
   
   const int indexOfLastNonExerciseModule = 1;

    public WhiteboardInteraction whiteboardInteraction;
    public ButtonsSetUpController buttonsSetUpController;
    public AVController avController;
    public PageManager pageManager;

    public Scene newlyLoadedScene;
    public Scene ModuleScene;
    

    public WordSearchManager wordSearchManager;
    public SceneTransition sceneTransition;
    public SettingsManager settingsManager;
    PopUpCanvasesController popUpCanvasesController;




//used only in celebration!
   public AudioSource audioSource;


    /// <summary>
    /// SettingsManager is not in the RequireComponent list, so it is whatever GetComponent finds on
    /// this object.
    /// </summary>
    public void Awake(){
        QualitySettings.vSyncCount = 1; // Enable VSync
        Application.targetFrameRate = targetFrame; // Set the target frame rate
        whiteboardInteraction = GetComponent<WhiteboardInteraction>();
        buttonsSetUpController = this.GetComponent<ButtonsSetUpController>();
        popUpCanvasesController = this.GetComponent<PopUpCanvasesController>();
        avController = this.GetComponent<AVController>();
        settingsManager = GetComponent<SettingsManager>(); 
    }


 /// <summary>
 /// Effects and the current sound manager are stopped first, so nothing from the outgoing module
 /// keeps playing during the transition.
 /// </summary>
 IEnumerator SceneLoading_coroutine(int _sceneIndex) {

     SoundManager_static.StopAudioFX();
      SceneDetails.CurrentSceneBuildIndex = _sceneIndex;
        if (SceneDetails.soundManager) {
        SceneDetails.soundManager.StopMedia();
        SceneDetails.soundManager.StopTheCurrentSACoroutine();
        }
        SoundManager_static.StopAudioFX();
     
            sceneTransition.PlayTransitionAnimationEnter();
        AsyncOperation newSceneLoading = SceneManager.LoadSceneAsync(_sceneIndex, LoadSceneMode.Additive);
        
         // While activation is held back, Unity stops the load at progress 0.9. The loop below
         // releases it once that point is reached, which gives the enter animation at least 0.4 s.
         newSceneLoading.allowSceneActivation = false;
         yield return null;
    yield return new WaitForSeconds(0.4f);
    whiteboardInteraction.ResetZoomPanel();

    // The outgoing module is found through the path saved by the previous load, so
    // LoadedModulePath must name the current module scene before each call.
    AsyncOperation sceneUnloading = SceneManager.UnloadSceneAsync(SceneDetails.LoadedModulePath);

        while (!newSceneLoading.isDone) 
        {
        if (newSceneLoading.progress >= 0.9f){
            newSceneLoading.allowSceneActivation = true; }  
        yield return null;}


        sceneTransition.PlayTransitionAnimationExit();
        popUpCanvasesController.CloseSecondaryWindows();

        while (!sceneUnloading.isDone) 
        {
        yield return null;}

        newlyLoadedScene = SceneManager.GetSceneByBuildIndex(_sceneIndex);
       
        SceneDetails.LoadedModulePath = newlyLoadedScene.path;
     
       
        // Root objects are matched by exact name. If none is called PageManager, the field keeps
        // the reference from the previous scene.
        GameObject[] myRootGos = newlyLoadedScene.GetRootGameObjects();
        for (int i=0; i < myRootGos.Length; i++)
        {
            if (myRootGos[i].name == "PageManager") 
                {pageManager = myRootGos[i].GetComponent<PageManager>();
                SceneDetails.pageManager = pageManager;
                }
            if (myRootGos[i].name == "Game_canvas") {
                SceneDetails.GameCanvas = myRootGos[i].GetComponent<Canvas>();
            }
        }
       

        if (pageManager.ModuleOfTask != null)
        {
            SceneDetails.moduleLogicArray = pageManager.ModuleOfTask.GetComponents<IInteractiveModuleLogic>();
            SceneDetails.isSceneATask = pageManager.IsTask;
            if (SceneDetails.isSceneATask) {
              SoundManager_static.StopMusic();}
            else if (SceneDetails.moduleLogicArray[0].ReturnModuleType() == Modules.SubMenu)
                {
                  // Only a non-task module whose first logic reports SubMenu stores its build
                  // index in lessonBuildIndex.
                  SceneDetails.lessonBuildIndex = _sceneIndex;
                 }

            SceneDetails.moduleLinks = pageManager.ModuleOfTask.GetComponent<ShowMoreGrammarReferenceVideoLinks>();
            SceneDetails.pageManager.CalibrateSceneSettings(this);

             for (int i=0; i < SceneDetails.moduleLogicArray.Length; i++) {
               SceneDetails.moduleLogicArray[i].PassGameMaster(this); 
               }
            pageManager.ModuleOfTask.GetComponent<IInteractiveModuleLogic>().PassGameMaster(this);
            SceneDetails.soundManager = pageManager.ModuleOfTask.GetComponent<SAMaster>();
            if (SceneDetails.soundManager){
                SceneDetails.soundManager.gameMaster = this;
            }
            VisibleWindowModel_static.VisibleWindow = VisibleWindows.Module;
        }
        else {SceneDetails.moduleLogicArray = null;}

        // These run last, once SceneDetails describes the new module.
        whiteboardInteraction.WhiteBoardToolBarTasks();
        buttonsSetUpController.NewModuleLoaded();
        StartCoroutine(whiteboardInteraction.ExecuteTasksForNewScene());


    }
      

    public void LoadAndUnload(string newScene){
       
        // Unlike LoadSceneByPath and LoadSceneById, this entry does not check loadingPageComplete,
        // so it starts a load even while another is running.
        SceneDetails.loadingPageComplete = false;
        int buildIndex = SceneUtility.GetBuildIndexByScenePath(newScene);
        StartCoroutine(SceneLoading_coroutine(buildIndex));
        }

       public void LoadSceneByPath(string scenePath) 
       {
        // Requests are ignored while loadingPageComplete is false. Clearing it here blocks a
        // second load until the flag is set true again.
        if(SceneDetails.loadingPageComplete) {
        SceneDetails.loadingPageComplete = false;
        int buildIndex = SceneUtility.GetBuildIndexByScenePath(scenePath);
        StartCoroutine(SceneLoading_coroutine(buildIndex));}
       }

         public void LoadSceneById(int sceneIndex){
        if(SceneDetails.loadingPageComplete) {
        SceneDetails.loadingPageComplete = false;   
        StartCoroutine(SceneLoading_coroutine(sceneIndex));}

        }


    /// <summary>
    /// Reloads the current module from its saved path, through the same loadingPageComplete guard.
    /// </summary>
    public void Reset(){
        LoadSceneByPath(SceneDetails.LoadedModulePath);
        VisibleWindowModel_static.VisibleWindow = VisibleWindows.Module;
    }  

    /// <summary>
    /// Checks every module logic using the state of the Check button. The result sound plays only
    /// when that toggle is on and playSound is true.
    /// </summary>
    public void Check(bool playSound = true){
        // The results are combined, so the one sound is the correct one only when every logic
        // returned true. With results true and false, the failure sound plays.
        List<bool> resultStatus = new List<bool>();
        for (int i=0; i < SceneDetails.moduleLogicArray.Length; i++){
            print(ButtonActions.UIButtons[(int)UIButton.Check].GetComponent<IInteractiveButton>().isToggleOn());
           resultStatus.Add(SceneDetails.moduleLogicArray[i].Check(ButtonActions.UIButtons[(int)UIButton.Check].GetComponent<IInteractiveButton>().isToggleOn()));}
           if (ButtonActions.UIButtons[(int)UIButton.Check].GetComponent<MyUIToggle>().isToggled && playSound) {SoundManager_static.PlayExerciseResult(MyGameUtilities.AreAllValuesTrue(resultStatus));  }
        }

    public void ShowAll(){
       // When Show All is on, every logic reveals its answers and the Check button is turned off.
       if (ButtonActions.UIButtons[(int)UIButton.ShowAll].GetComponent<IInteractiveButton>().isToggleOn()) {//check if toggle is toogled
            for (int i=0; i < SceneDetails.moduleLogicArray.Length; i++){
           SceneDetails.moduleLogicArray[i].ShowAll(true);}
           ButtonActions.UIButtons[(int)UIButton.Check].GetComponent<IInteractiveButton>().TurnOffButton();
           return;}
          
       else{
         // Turning Show All off restores each logic's player selections. Check comes back on if
         // its toggle was still on, or if a logic asks for it through ShouldCheckReActivate, and
         // the first such logic ends the search.
         for (int i=0; i < SceneDetails.moduleLogicArray.Length; i++){
           SceneDetails.moduleLogicArray[i].ReInstatePlayerSelections();}

           if (ButtonActions.UIButtons[(int)UIButton.Check].GetComponent<IInteractiveButton>().isToggleOn()) {
           ButtonActions.TurnOn(UIButton.Check);
           ButtonActions.SilentlyToggle(UIButton.Check);
           return;}

          for (int i = 0; i < SceneDetails.moduleLogicArray.Length; i++) {
                    if (SceneDetails.moduleLogicArray[i].ShouldCheckReActivate()){ ButtonActions.TurnOn(UIButton.Check); return;}
                    }

       }
    }

    public void SwitchButtonState(UIButton ButtonType){
        // Only UIButton.Check is handled, and any other button type does nothing.
        if (ButtonType == UIButton.Check){
            ButtonActions.ActivateOrDeactivateButton(UIButton.Check);}
    }

    //play pause stuff
    public void PauseButtonPressed(){
        // Re-enables raycasts on the play/pause button and sets its toggled look, then pauses the
        // video, the media and the audio bar. SceneDetails.soundManager must be set, and the load
        // coroutine sets it only when the module has a SAMaster.
        ButtonActions.UIButtons[(int)UIButton.PlayPause].GetComponent<NonDrawingGraphic>().raycastTarget = true;
        ButtonActions.UIButtons[(int)UIButton.PlayPause].GetComponent<MyUIPlayPauseButton>().SetButtonToToggledState();
        avController.PauseButtonPressed();
        SceneDetails.soundManager.PauseMedia();
        avController.audioProgressBar.PauseAudioBar();
    }

    public void ShowAVSocket(){
        buttonsSetUpController.InteractionSockets[3].SetActive(true);
    }
}
