/*
 * Plays the completion sequence once a place-in-order task is solved: a sound, the tile row
 * sliding up, each tile shrinking and becoming unclickable, then a power grid fading in and
 * filling before the continue button appears. StartCelebration is the entry point, and one
 * coroutine times every step against the tweens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BookSteps_SpecialCelebration_TFF3_1_CorrectOrder : MonoBehaviour, ICelebrationForBookSteps
{
    public AudioClip correctSound;
    private AudioSource localAudioSource;
    public GameObject ContinueButton;
    public Transform TilesTransform;
    public RectTransform PowerGrid ;
    public RectTransform PowerGridFillerMask;

    public void Awake()
    {
        localAudioSource = GetComponent<AudioSource>();
    }

    public void StartCelebration()
    {
        StartCoroutine(TaskCompleted_coroutine());
    }

    IEnumerator TaskCompleted_coroutine()
    {
        localAudioSource.PlayOneShot(correctSound);
        // The row rises to y 320 over 0.4 s, and the grid fade starts at 0.3 s, so the two overlap
        // for 0.1 s.
        LeanTween.moveY(TilesTransform as RectTransform, 320, 0.4f).setEaseOutCirc();
        LeanTween.alpha(PowerGrid, 1, 0.3f).setDelay(0.3f);

        //letting go of the tiles. stopping the raycasts, hiding the empty can background, showing the fill in background for all
        for (int i = 0; i < TilesTransform.childCount; i++)
        {
            GameObject myTile = TilesTransform.GetChild(i).gameObject;
            myTile.GetComponent<NonDrawingGraphic>().raycastTarget = false;
            LeanTween.scale(myTile, Vector3.one * 0.3f, 0.4f);
            LeanTween.scale(myTile.transform.GetChild(0).GetChild(1).gameObject, Vector3.zero, 0.4f).setEaseInOutCirc();
        }

        // Only the mask's height animates, from 0 to 286 over 1 s, while the width is held at
        // 1300.
        LeanTween.value(0, 286f, 1).setOnUpdate((float value) => PowerGridFillerMask.sizeDelta = new Vector2(1300f, value)).setEaseInOutCirc();

        //waiting until the final tile hits the washer
        yield return new WaitForSeconds(0.9f);
        // The button is activated before its scale tween, so it grows from whatever scale it was
        // last left at.
        ContinueButton.SetActive(true);
        LeanTween.scale(ContinueButton, Vector3.one, 0.5f);
    }

}
