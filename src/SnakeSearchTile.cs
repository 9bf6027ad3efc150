/*
 * A single grid tile: it finds the SnakeSearchComponent two levels up and forwards each pointer
 * press to it, and it sets its RawImage yellow when chosen or back to the component's default
 * color.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SnakeSearchTile : MonoBehaviour, IPointerDownHandler
{
    SnakeSearchComponent snakeSearchComponent;
    // Start is called before the first frame update
    public void Start()
    {
        // The tile must sit directly under the grid object, and the grid directly under the
        // component.
        snakeSearchComponent = transform.parent.parent.GetComponent<SnakeSearchComponent>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        snakeSearchComponent.ReceiveClick(this);
    }

    internal void SetTileToYellow()
    {
        GetComponent<RawImage>().color = Color.yellow;
    }

    internal void SetTileToWhite()
    {
        GetComponent<RawImage>().color = snakeSearchComponent.DefaultTileColor;
    }
}
