/*
 * Pushes the settings stored on the GameMaster's SettingsManager into the open scene. These are
 * scroll sensitivity on the page's ScrollRect, plus volume and pitch on every AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;

public class PageManager : MonoBehaviour
{
    public bool IsTask = true;
    public bool ShowToolBars = true;
    public bool enableUIBar = true;
    public bool enableWhiteboardBar = true;

    public string GoUpCaption = string.Empty;

    public bool showWordSearch;
    public bool showWordList;

    public GameObject ModuleOfTask;
    public GameObject DrawAreaScrolable;
    public GameObject GameCanvasScrollBar;

    public RectTransform ScrollAreaRect;


    public void CalibrateSceneSettings(GameMaster theGameMaster)
    {
        //Calibrate Scroll Speed.
        SettingsManager sm = theGameMaster.GetComponent<SettingsManager>();

        // Reads the page manager registered in SceneDetails, not this instance. The ScrollRect
        // must sit on the first child of ScrollAreaRect, and the default speed of 20 leaves
        // sensitivity untouched.
        if (SceneDetails.pageManager.ScrollAreaRect && sm.scrollSpeed != 20 && SceneDetails.pageManager.ScrollAreaRect.transform.GetChild(0).GetComponent<ScrollRect>())
        {
            SceneDetails.pageManager.ScrollAreaRect.transform.GetChild(0).GetComponent<ScrollRect>().scrollSensitivity = sm.scrollSpeed;
           
        }


        // Include also finds AudioSources on inactive objects. Volume is a percentage, so 50 gives
        // 0.5, and at 100 each source keeps its current volume.
        AudioSource [] allaudiosource = FindObjectsByType<AudioSource>(FindObjectsInactive.Include, FindObjectsSortMode.None);
        for (int i = 0; i < allaudiosource.Length; i++)
        {
            if (sm.volume != 100)
            {
                allaudiosource[i].volume = sm.volume / 100f;
            }
            // Pitch is skipped at its default of 100; it is divided by 100, so 150 gives pitch 1.5.
            if (sm.pitch != 100)
            {
                allaudiosource[i].pitch = sm.pitch / 100f;
            }
        }
    }
}
