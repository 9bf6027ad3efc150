/*
 * A clickable tile that takes its sibling index as its ID at Awake and forwards clicks to the
 * shared BookSteps_PlaceInCorrectOrder instance, which can tint the tile's first child RawImage
 * green or back to white.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public class BookSteps_PlaceInCorrectOrderTile : MonoBehaviour, IPointerClickHandler
{
    internal int ID;
    RawImage myRawImage;

    public void Awake()
    {
        ID = transform.GetSiblingIndex();
        myRawImage = transform.GetChild(0).GetComponent<RawImage>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        BookSteps_PlaceInCorrectOrder.Instance.ImageClicked(this);
    }

    internal void Highlight()
    {
        myRawImage.color = Color.green;
    }

    internal void SetToWhite()
    {
        myRawImage.color = Color.white;
    }
}
