/*
 * Applies scroll speed, volume and pitch from the SettingsManager on the given GameMaster to the
 * current scene's ScrollRect and to all AudioSources.
 */
using UnityEngine;
using UnityEngine.UI;

public class PageManagerNew : MonoBehaviour
{
    public bool IsTask = true;
    public bool ShowToolBars = true;
    public bool enableUIBar = true;
    public bool enableWhiteboardBar = true;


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

        // Acts on SceneDetails.pageManager rather than this component. It needs a ScrollRect on
        // child 0 of ScrollAreaRect and skips the default speed of 20.
        if (SceneDetails.pageManager.ScrollAreaRect && sm.scrollSpeed != 20 && SceneDetails.pageManager.ScrollAreaRect.transform.GetChild(0).GetComponent<ScrollRect>())
        {
            SceneDetails.pageManager.ScrollAreaRect.transform.GetChild(0).GetComponent<ScrollRect>().scrollSensitivity = sm.scrollSpeed;

        }


        // Inactive objects' sources are included. Volume 80 becomes 0.8, and the default 100
        // leaves each source's volume as it is.
        AudioSource[] allaudiosource = FindObjectsByType<AudioSource>(FindObjectsInactive.Include, FindObjectsSortMode.None);
        for (int i = 0; i < allaudiosource.Length; i++)
        {
            if (sm.volume != 100)
            {
                allaudiosource[i].volume = sm.volume / 100f;
            }
            if (sm.pitch != 100)
            {
                // The default of 100 is skipped; the value is divided by 100, so 150 maps to pitch
                // 1.5.
                allaudiosource[i].pitch = sm.pitch / 100f;
            }
        }
    }
}
