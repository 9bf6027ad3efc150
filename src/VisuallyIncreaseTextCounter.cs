/*
 * Animates a TMP number that counts up toward a value one step per delay, or back down to zero in
 * shrinking steps. Each coroutine changes currentValue first and writes the text after the wait,
 * so the text trails the stored value by one step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class VisuallyIncreaseTextCounter : MonoBehaviour
{
     public float displayDelayTime = 0.6f;

    public int currentValue;
    WaitForSeconds displaySpeedDelay;
    WaitForSeconds resetTime = new WaitForSeconds(0.02f);
    TMP_Text counterText;

    public bool goUpByAHundread;

    public void Awake(){
        counterText = GetComponent<TMP_Text>();
        displaySpeedDelay = new WaitForSeconds(displayDelayTime);
    }

    public void AddToCounter(int value){
        CounterRequest(value);
    }

    void CounterRequest(int value){
       StartCoroutine(IncreaseTextCounter_coroutine(value));
    }

    IEnumerator IncreaseTextCounter_coroutine(int value){
       // AddToCounter adds on top of currentValue one unit per displayDelayTime, so adding 3 takes
       // about 1.8 s at the default of 0.6 s.
       for (int i =  0; i < value; i ++){
        currentValue++;
        yield return displaySpeedDelay;
        counterText.text = currentValue.ToString();
       }

    }

    public void CounterRequestSetTo(int value){
       StartCoroutine(SetTextCounter_coroutine(value));
    }

    IEnumerator SetTextCounter_coroutine(int value){

      if(goUpByAHundread){
         // It steps by 100 while below the target, so it can pass the target: from 0 to 250, the
         // counter shows 100, 200 and then 300.
         for (int i = currentValue;  i < value; i +=100){
        currentValue += 100;
        yield return displaySpeedDelay;
        counterText.text = currentValue.ToString();}
      }
      else { 
       for (int i = currentValue;  i < value; i ++){
        currentValue ++;
        yield return displaySpeedDelay;
        counterText.text = currentValue.ToString();}
        }

    }

    public void Reset(bool instantly = false){
        StartCoroutine(DecreaseTextCounter_coroutine(instantly));
    }

    IEnumerator DecreaseTextCounter_coroutine(bool instantly){
        if (!instantly) {
            // i is lowered by 49 or 9, plus the loop's own 1, so it tracks currentValue. From 120,
            // the counter shows 70, 20, 10, then 9 down to 0.
            for (int i = currentValue; i > 0; i --){
                if (currentValue > 50) {
                    i -= 49;
                    currentValue -= 50;
                    yield return null;}
                else if (currentValue > 11) {
                    i -= 9;
                    currentValue -= 10;
                     yield return null;}
                else {
                    currentValue -= 1;
                     yield return null;
                }
             
            yield return resetTime;
            counterText.text = currentValue.ToString();

             }
            }
            else {
                // The instant reset still waits one resetTime of 0.02 s before it writes 0 to the
                // text.
                currentValue = 0;
                yield return resetTime;
                counterText.text = currentValue.ToString();
            }
    }   
      
    


}
