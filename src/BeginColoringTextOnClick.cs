/*
 * On a pointer press, restarts text coloring on every listed ColoredTextMaker, first stopping all
 * its coroutines and clearing its running-coroutine reference.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BeginColoringTextOnclick : MonoBehaviour, IPointerDownHandler
{
    public ColoredTextMaker[] coloredTextMakers;
    
    public void OnPointerDown(PointerEventData eventData)
    {
        BeginColoring();
        
    }

    public void BeginColoring(bool wasPaused = false)
    {
        for (int i = 0; i < coloredTextMakers.Length; i++)
        {
            coloredTextMakers[i].StopAllCoroutines();
            // Clearing the reference makes SpeakerButtonPressed take its start branch, so each
            // press begins a fresh coloring run.
            coloredTextMakers[i].colorTextCoroutine = null;
            coloredTextMakers[i].SpeakerButtonPressed(wasPaused);
        }
    }
}
