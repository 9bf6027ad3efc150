/*
 * Swaps a TextMeshPro text through prepared strings in time with an AudioSource, and can scale the
 * object up while the sequence runs. SpeakerButtonPressed toggles: if a run is active it stops it
 * and restores originalText, otherwise it starts colorText_coroutine. That coroutine waits for the
 * audio to play, then shows coloredTextStrings[i] at each triggerTimes[i]. colorTextCoroutine
 * holds the running enumerator and is null when idle, so PauseText, SpeakerButtonStopped and
 * SpeakerButtonPressed all decide by it. A run started with wasPaused resumes from the audio's
 * current time.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class ColoredTextMaker : MonoBehaviour
{
    public IEnumerator colorTextCoroutine;
    public string originalText;
    /// <summary>
    /// Audio times in seconds, expected in ascending order and parallel to coloredTextStrings.
    /// </summary>
    public float[] triggerTimes;
    public string[] coloredTextStrings;
    public AudioSource audioSource;
    [HideInInspector]
    public TMP_Text coloredTMP;
    public float scaleFactor = 1.2f;
    public bool scale = true;
    public bool setToOriginalAtEnd;
    /// <summary>
    /// Number of trigger times already passed when a paused run resumes; the swap loop starts from
    /// this index.
    /// </summary>
    public int counter;
    public void Start()
    {
        coloredTMP = GetComponent<TMP_Text>();
    }

    public void SpeakerButtonStopped()
    {
        if (colorTextCoroutine != null)
        {
            StopCoroutine(colorTextCoroutine);
            colorTextCoroutine = null;
            
        }
        coloredTMP.text = originalText;
        if (scale)
        {
            transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Stops the run but leaves the text and scale as they are, so a resumed run continues from
    /// them; returns whether a run was stopped.
    /// </summary>
    public bool PauseText()
    {
        if(colorTextCoroutine != null)
        {
            StopCoroutine(colorTextCoroutine);
            colorTextCoroutine = null;
            return true;
        }
        return false;
    }

    public void SpeakerButtonPressed(bool wasPaused)
    {
        if (colorTextCoroutine!= null )
        {
            StopCoroutine(colorTextCoroutine);
            colorTextCoroutine = null;
            StopAllCoroutines();
            colorTextCoroutine = null;
            if (scale)
            {
                LeanTween.scale(gameObject, Vector3.one, 0.3f).setEaseOutCirc();
            }
            coloredTMP.text = originalText;
            
        }
        else
        {
            colorTextCoroutine = colorText_coroutine(wasPaused);
            StartCoroutine(colorTextCoroutine);
        }
    }

    private IEnumerator colorText_coroutine(bool wasPaused)
    {
        counter = 0;
        if(!wasPaused)
        {
            coloredTMP.text = originalText;
        }
        
        // Every wait below is measured from audioSource.time, so nothing changes until playback
        // has actually begun.
        while (!audioSource.isPlaying)
        {
            yield return null;
        }

        if (wasPaused)
        {
            // Counts the leading trigger times already behind the playback position; e.g. times
            // {1, 3, 5} at time 3.5 give counter 2, so only the third string is still to show.
            for (int i = 0; i < triggerTimes.Length; i++)
            {
                if (triggerTimes[i] < audioSource.time)
                {
                    counter++;
                }
                else
                {
                    break;
                }

            }
            if (counter == 0)
            {
                coloredTMP.text = originalText;
                
            }

            if (counter < triggerTimes.Length)
            {
                // Holds back the scale-up until the next trigger, so a resumed run grows at its
                // next string.
                yield return new WaitForSeconds(triggerTimes[counter] - audioSource.time);
            }
               
        }
        if (scale)
        {
            LeanTween.scale(gameObject, Vector3.one * scaleFactor, 0.3f).setEaseInCirc();
        }
       
        for (int i = counter; i < triggerTimes.Length; i++)
        {
            // Each wait is taken against the current audio time, not the previous trigger, so
            // frame delays don't add up: at time 1.02 with a trigger at 3, it waits 1.98 seconds.
            yield return new WaitForSeconds(triggerTimes[i] - audioSource.time);
            coloredTMP.text = coloredTextStrings[i];
        }
        
        while (audioSource.isPlaying)
        {
            yield return null;
        }
        if (scale)
        {
            LeanTween.scale(gameObject, Vector3.one, 0.3f).setEaseOutCirc();
        }
        if (setToOriginalAtEnd)
        {
            coloredTMP.text = originalText;
        }
        // Marks the run as finished, so the next SpeakerButtonPressed starts a new run instead of
        // stopping one.
        colorTextCoroutine = null;
    }
}
