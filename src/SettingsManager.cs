/*
 * Keeps the user settings in PlayerPrefs and in public fields, some of which PageManager reads
 * back. These cover drag-and-drop mode, the whiteboard toolbar, scroll speed, volume, pitch,
 * cursor size and image, and main menu music. Awake loads each key with its default and updates
 * the matching UI control only when the stored value differs. ChangeInIWBSettings takes a setting
 * and a value, stores it, and applies the effects that happen at once, such as volume on all
 * AudioSources or scroll speed through the page manager. RestoreDefaultValues rewrites every key,
 * field and control, and TurnOnSettings and TurnOffSettings slide the panel in and out over 0.6 s.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SettingsManager : MonoBehaviour
{
    public GameObject SettingsPanel;
    public RectTransform BlockPanel;
    private GameMaster gameMaster;

    private WhiteBoardToolBarController whiteBoardToolBarController;

    /// <summary>
    /// True means drag-and-drop uses tap-tap mode. PlayerPrefs "TapTap" stores 0 for on and any
    /// other value for off.
    /// </summary>
    public bool isTapTap = true;

    public int scrollSpeed = 20;
    public int volume = 100;
    public int pitch = 1;
    public int cursorSize = 40;

    [SerializeField] UI_Scripts.CursorControllerUI CCUI;

    [SerializeField] int cursorImageIndex = initialazeCursorImageIndex;
    [SerializeField] Transform cursorImages;

    public MultipleButtonController tapTapUIController;
    public ToggleOnOff WhiteboardToolbarToggleOnOff;
    public SliderController scrollSpeedController;
    public SliderController volumeController;
    public SliderController pitchController;
    public SliderController cursorSizeController;
    /// <summary>
    /// This constant (20) also serves as the scroll speed default in Awake and
    /// RestoreDefaultValues.
    /// </summary>
    const int initialazeCursorSize = 20;
    const int initialazeCursorImageIndex = 4;

    public int MainMenuMusicIsOn = 1;
    public ToggleOnOff mainMusicToggle;

    public void Awake()
    {
        gameMaster = GetComponent<GameMaster>();
        whiteBoardToolBarController = GetComponent<WhiteBoardToolBarController>();

        // Each block below calls its control's SetUp only when the stored value differs from the
        // default, otherwise leaving the control's starting state in place.
        if (PlayerPrefs.GetInt("TapTap", 0) == 0)
        {
            isTapTap = true;
        }
        else
        {
            isTapTap = false;
            tapTapUIController.SetUp(1);
        }

        // A stored 0 means the whiteboard toolbar is expanded. The default 1 keeps it minimized
        // and skips the toggle.
        if (PlayerPrefs.GetInt("WhiteboardToolBarMinimized", 1) == 0)
        {
            whiteBoardToolBarController.ToggleWhiteBoardPanelFromSettings();
           
            WhiteboardToolbarToggleOnOff.SetUp(0);

        }

        scrollSpeed = PlayerPrefs.GetInt("ScrollSpeed", 20);
        if (scrollSpeed != initialazeCursorSize)
        {
            scrollSpeedController.SetUp(scrollSpeed);
        }

        volume = PlayerPrefs.GetInt("Volume", 100);
        // A non-default volume is applied to every AudioSource now, so 60 gives 0.6. Pitch below
        // only updates its slider here.
        if (volume != 100)
        {
            volumeController.SetUp(volume);

            AudioSource[] allaudiosource = FindObjectsByType<AudioSource>(FindObjectsInactive.Include, FindObjectsSortMode.None);
            for (int i = 0; i < allaudiosource.Length; i++)
            {
                allaudiosource[i].volume = volume / 100f;
            }
        }

        // Pitch defaults to 100 here, while the field starts at 1.
        pitch = PlayerPrefs.GetInt("Pitch", 100);
        if (pitch != 100)
        {
            pitchController.SetUp(pitch);

        }

        cursorSize = PlayerPrefs.GetInt("CursorSize", initialazeCursorSize);
        if (cursorSize != initialazeCursorSize)
        {
            cursorSizeController.SetUp(cursorSize);

        }

        cursorImageIndex = PlayerPrefs.GetInt("CursorImageIndex", initialazeCursorImageIndex);
        // The index selects a child of cursorImages whose Image sprite becomes the cursor, so it
        // must be below that child count.
        if (cursorImageIndex != initialazeCursorImageIndex)
        {
            CCUI.cursorImage.sprite = cursorImages.GetChild(cursorImageIndex).GetComponent<Image>().sprite;
            CCUI.selectedCursor = cursorImages.GetChild(cursorImageIndex).GetComponent<Image>().sprite;

        }

        MainMenuMusicIsOn = PlayerPrefs.GetInt("MainMenuMusicIsOn", 1);
        if (MainMenuMusicIsOn != 1)
        {
            mainMusicToggle.SetUp(MainMenuMusicIsOn);
        }
    }

    public void TurnOnSettings()
    {
        SettingsPanel.transform.parent.GetComponent<Canvas>().enabled = true; 
        // The settings canvas is enabled first so that the 0.6 s fade of the block panel and the
        // slide of the panel to x -70 are visible.
        LeanTween.alpha(BlockPanel, 0.9f, 0.6f);
        LeanTween.moveX(SettingsPanel.GetComponent<RectTransform>(), -70, 0.6f);
    }

    public void TurnOffSettings()
    {
        StartCoroutine(TurningOffSettings_coroutine());
    }

    /// <summary>
    /// Each case casts value to int, stores it in its field and PlayerPrefs key, and applies any
    /// live effect. Pitch, CursorIndex and MainMenuMusic are only stored.
    /// </summary>
    public void ChangeInIWBSettings(IWBSettings IWBSetting, float value)
    {

        switch (IWBSetting)
        {
            case IWBSettings.DragAndDropisTapTap:
                // 0 selects tap-tap and any other value turns it off. The new mode is pushed to a
                // loaded DragAndDrop task right away.
                if (value == 0)
                {
                    isTapTap = true;
                }
                else
                {
                    isTapTap = false;
                }

                PlayerPrefs.SetInt("TapTap", (int)value);

                ActivateCurrentValueIfDragAndDrop();

                break;
            case IWBSettings.WhiteboardMenuMinimized:

                PlayerPrefs.SetInt("WhiteboardToolBarMinimized", (int)value);

                // 1 minimizes. In a task scene the panel is toggled only when its visibility
                // disagrees with the choice, and the button is rotated to 0 when hidden or 180
                // when shown.
                if (value == 1)
                {
                    if (SceneDetails.isSceneATask && SceneDetails.isWhiteboardPanelVisible)
                    {
                        whiteBoardToolBarController.ToggleWhiteboardPanel();
                        whiteBoardToolBarController.toggleWhiteboardSocket.transform.GetChild(0).GetComponent<MyUIToggleWhiteBoardButton>().RotateButtonToZero();
                    }
                }
                else
                {
                    if (SceneDetails.isSceneATask && !SceneDetails.isWhiteboardPanelVisible)
                    {
                        whiteBoardToolBarController.ToggleWhiteboardPanel();
                        whiteBoardToolBarController.toggleWhiteboardSocket.transform.GetChild(0).GetComponent<MyUIToggleWhiteBoardButton>().RotateButtonTo180();
                    }
                }

                break;
            case IWBSettings.ScrollSpeed:

                // The field is set before CalibrateSceneSettings runs, because that call reads
                // scrollSpeed from the SettingsManager on gameMaster's object. That call also
                // reapplies volume and pitch.
                scrollSpeed = (int)value;

                PlayerPrefs.SetInt("ScrollSpeed", (int)value);

                if (SceneDetails.pageManager)
                    SceneDetails.pageManager.CalibrateSceneSettings(gameMaster);

                break;
            case IWBSettings.Volume:

                volume = (int)value;

                PlayerPrefs.SetInt("Volume", (int)value);

                // The new volume reaches every AudioSource at once, so 30 gives 0.3.
                AudioSource[] allaudiosource = FindObjectsByType<AudioSource>(FindObjectsInactive.Include, FindObjectsSortMode.None);
                for (int i = 0; i < allaudiosource.Length; i++)
                {
                    allaudiosource[i].volume = volume / 100f;
                }

                break;
            case IWBSettings.Pitch:

                pitch = (int)value;

                PlayerPrefs.SetInt("Pitch", (int)value);

                break;
            case IWBSettings.CursorSize:

                cursorSize = (int)value;

                PlayerPrefs.SetInt("CursorSize", (int)value);

                CCUI.ResizeCursor(cursorSize);

                break;
            case IWBSettings.CursorIndex:

                cursorImageIndex = (int)value;

                PlayerPrefs.SetInt("CursorImageIndex", (int)value);

                break;
            case IWBSettings.MainMenuMusic:

                MainMenuMusicIsOn = (int)value;
                PlayerPrefs.SetInt("MainMenuMusicIsOn", (int)value);

                break;
            default:
                break;
        }

    }
    void ActivateCurrentValueIfDragAndDrop()
    {
        // Acts only when the loaded task has a DragAndDrop module. The first DragAndDropLogic
        // found receives the mode.
        if (SceneDetails.DoWeHaveThisTypeOfTask(Modules.DragAndDrop))
        {
            FindFirstObjectByType<DragAndDropLogic>().isTapTap = isTapTap;
        }
    }

    public void RestoreDefaultValues()
    {
        // Writes each default to PlayerPrefs, the field and its control in turn. Scroll speed
        // returns to 20 and cursor size to 40.
        PlayerPrefs.SetInt("TapTap", 0);
        isTapTap = true;
        tapTapUIController.SetUp(0);

        PlayerPrefs.SetInt("WhiteboardToolBarMinimized", 1);

        // Closes the panel if it is visible, then clears both visibility flags to match the
        // minimized default.
        if (SceneDetails.isWhiteboardPanelVisible)
        {
            whiteBoardToolBarController.ToggleWhiteboardPanel();
        }
        SceneDetails.isWhiteboardPanelSelectedToBeVisible = false;
        SceneDetails.isWhiteboardPanelVisible = false;
        WhiteboardToolbarToggleOnOff.SetUp(1);
        PlayerPrefs.SetInt("ScrollSpeed", initialazeCursorSize);
        scrollSpeed = initialazeCursorSize;
        scrollSpeedController.SetUp(scrollSpeed);

        PlayerPrefs.SetInt("Volume", 100);
        volume = 100;
        volumeController.SetUp(volume);

        PlayerPrefs.SetInt("Pitch", 100);
        pitch = 100;
        pitchController.SetUp(pitch);

        PlayerPrefs.SetInt("CursorSize", 40);
        cursorSize = 40;
        cursorSizeController.SetUp(cursorSize);

        PlayerPrefs.SetInt("CursorImageIndex", initialazeCursorImageIndex);
        cursorImageIndex = initialazeCursorImageIndex;
        // The default cursor sprite is set through CursorControllerStatic, using child 4 of
        // cursorImages.
        UI_Scripts.CursorControllerStatic.SetSelectedCursor(cursorImages.GetChild(cursorImageIndex).GetComponent<Image>().sprite);

        MainMenuMusicIsOn = 1;
        PlayerPrefs.SetInt("MainMenuMusicIsOn", 1);
        mainMusicToggle.SetUp(MainMenuMusicIsOn);

        // The DragAndDrop check runs only once a module has loaded.
        if (SceneDetails.moduleLogicArray != null)
        {
            if (SceneDetails.DoWeHaveThisTypeOfTask(Modules.DragAndDrop))
            {
                // The DragAndDropLogic is taken from the page's ModuleOfTask instead of a scene
                // search.
                gameMaster.pageManager.ModuleOfTask.GetComponent<DragAndDropLogic>().isTapTap = true;
            }
        }

        // The restored volume of 100 is applied as 1 to every AudioSource, inactive ones included.
        AudioSource[] allaudiosource = FindObjectsByType<AudioSource>(FindObjectsInactive.Include, FindObjectsSortMode.None);
        for (int i = 0; i < allaudiosource.Length; i++)
        {
            allaudiosource[i].volume = 1f;
        }
    }

    IEnumerator TurningOffSettings_coroutine()
    {
        // Reverses the opening tweens. The wait equals the 0.6 s tween time, so the canvas is
        // disabled only after the panel reaches x 1790 and the block panel has faded out.
        LeanTween.moveX(SettingsPanel.GetComponent<RectTransform>(), 1790, 0.6f);
        LeanTween.alpha(BlockPanel, 0f, 0.6f);
        yield return new WaitForSeconds(0.6f);
        SettingsPanel.transform.parent.GetComponent<Canvas>().enabled = false;
    }
}
