/*
 * Slides a zoom panel up or down by half its height with a LeanTween animation, tracking which way
 * it went in isZoomPanelVisable, and hands off to whiteboardInteraction.ZoomPanelAction when the
 * panel is hidden while zoomStepCounter is nonzero. Also flips the zoom buttons' interactable
 * state.
 */
using UnityEngine;
using UnityEngine.UI;

public class WhiteboardControls : MonoBehaviour
{
    public GameObject ZoomPanel;
    public Transform zoomOut_button;
    public Transform zoomIn_button;
    public Transform ZoomButton;
    

    public WhiteboardInteraction whiteboardInteraction;

    public bool isZoomPanelVisable = false;

    [SerializeField]private float panelAnimationTime = 0.5f;



    public LeanTweenType easeType;

    public GameObject TempInfo;

    public void Awake()
    {
    }
    

    public void ToggleZoomPanel()
    {
        if (isZoomPanelVisable == true)
        {
            // Visible panel moves down by half its rect height, e.g. a 200-high panel moves 100
            // units.
            LeanTween.move(ZoomPanel, ZoomPanel.transform.position - Vector3.up * ZoomPanel.GetComponent<RectTransform>().rect.height / 2f, panelAnimationTime).setEase(easeType);
        }
        else
        {
            LeanTween.move(ZoomPanel, ZoomPanel.transform.position + Vector3.up * ZoomPanel.GetComponent<RectTransform>().rect.height / 2f, panelAnimationTime).setEase(easeType);
        }

        // Flipped after the tween starts, so the check below sees the new state: only a hide can
        // trigger ZoomPanelAction.
        isZoomPanelVisable = !isZoomPanelVisable;
        if (isZoomPanelVisable == false && whiteboardInteraction.zoomStepCounter != 0)
        {
            whiteboardInteraction.ZoomPanelAction();
        }
    }

    public void EnableZoomButton(bool shouldBeOn)
    {
    }

    public void TogglePlusMinnusButtons()
    {
      // Each button is inverted on its own, so buttons that start in different states stay
      // different.
      zoomIn_button.GetComponent<Button>().interactable = !zoomIn_button.GetComponent<Button>().interactable;
      zoomOut_button.GetComponent<Button>().interactable = !zoomOut_button.GetComponent<Button>().interactable;

    }
}
