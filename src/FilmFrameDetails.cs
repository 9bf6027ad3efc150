/*
 * Only holds references to a frame's images, speech bubbles and play button.
 */
using UnityEngine;
using UnityEngine.UI;

public class FilmFrameDetails : MonoBehaviour
{
    public Image[] Images;
    public Image[] SpeachBubbles;
    public PlayImageSound SinglePlayButton;
}
