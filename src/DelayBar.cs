/*
 * A fill bar that empties over a given number of seconds, then hides itself and sets
 * timeDelayComplete. Pressing it cancels the tween and finishes at once, which lets a caller that
 * is waiting on the flag move on early.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DelayBar : MonoBehaviour, IPointerDownHandler
{
    public Image myImage;
    public Image backFill;
    public bool timeDelayComplete;
  
    public void CountDown(int time){
        timeDelayComplete = false;
        myImage.fillAmount = 1;
        myImage.enabled = true;
        if(backFill) {backFill.enabled = true;}
        LeanTween.value(gameObject, ShrinkBar, 1f, 0f, time).setOnComplete(HideMe);
    }
    void ShrinkBar(float val){
     myImage.fillAmount = val;
         }
    void HideMe(){myImage.enabled = false; 
    if (backFill) {backFill.enabled = false;}
    timeDelayComplete = true;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
     LeanTween.cancel(gameObject);
     HideMe();
    }

}
