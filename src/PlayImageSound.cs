/*
 * When pressed, toggles playback of one clip on an AudioSource and shows a play or stop sprite on
 * the second child's Image. A press with animate set punches the scale of both children and the
 * alpha of the first. Starting playback also starts a coroutine that sets the sprite back to play
 * once the audio stops.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(HandCursorUI))]
public class PlayImageSound : MonoBehaviour, IPointerDownHandler
{

    public AudioSource audioSource;
    public AudioClip audioClip;
    public Sprite play;
    public Sprite stop;
    Image myImage;
    public void Awake()
    {
        // The icon Image is the second child; with fewer than two children myImage stays null and
        // every sprite update is skipped.
        if (transform.childCount >= 2)
        {
            myImage = transform.GetChild(1).GetComponent<Image>();
        }

    }

    public void OnEnable()
    {
        if (myImage)
        {
            myImage.sprite = play;
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        SinglePlayButtonPressed(true);
    }

    public void SinglePlayButtonPressed(bool animate = false)
    {
       
       
        if(animate)
        {
            // The punch animation runs only with exactly two children; the first is the background
            // and the second is the icon.
            if (transform.childCount == 2)
            {
                LeanTween.scale(transform.GetChild(1).gameObject, Vector3.one * 0.8f, 0.3f).setEasePunch();
                LeanTween.scale(transform.GetChild(0).gameObject , Vector3.one * 0.9f, 0.3f).setEasePunch();
                LeanTween.alpha(transform.GetChild(0) as RectTransform,1f,0.3f).setEasePunch();
            }

        }
       
        // Any clip playing on audioSource counts here, so a press stops whatever it plays instead
        // of switching to audioClip.
        if (audioSource.isPlaying)
        {
            audioSource.Stop();
            if (myImage)
            {
                myImage.sprite = play;
            }
        }
        else
        {
            audioSource.clip = audioClip;
            audioSource.Play();
            if (myImage)
            {
                myImage.sprite = stop;
            }
            StartCoroutine(MonitorTheAudio_coroutine());
        }
    }

    public System.Collections.IEnumerator MonitorTheAudio_coroutine()
    {
        // The first loop waits for isPlaying to turn true, so the second loop can't finish at once
        // before playback starts.
        while (!audioSource.isPlaying)
        {
            yield return null;
        }
        while (audioSource.isPlaying)
        {
            yield return null;
        }
        if (myImage)
        {
            myImage.sprite = play;
        }
    }
}
