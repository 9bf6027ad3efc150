using UnityEngine;

/// <summary>
/// Place the tiles in the correct order: the first click highlights a tile, a click on another
/// swaps the two, the same tile again cancels. A tile's ID is its place in the authored order, so
/// the tiles are put in reverse order at Start.
/// </summary>
public class BookSteps_PlaceInCorrectOrder : MonoBehaviour
{
	public static BookSteps_PlaceInCorrectOrder Instance;
	public Transform tiles;
	BookSteps_PlaceInCorrectOrderTile selectedTile;

	public void Awake()
	{
		Instance = this;
	}

	public void Start()
	{
		for (int i = 0; i < tiles.childCount; i++)
		{
			tiles.GetChild(tiles.childCount - 1).SetSiblingIndex(i);
		}
	}

	public void ImageClicked(BookSteps_PlaceInCorrectOrderTile tile)
	{
		if (selectedTile == null)
		{
			selectedTile = tile;
			tile.Highlight();
			return;
		}

		if (selectedTile != tile)
		{
			int selectedIndex = selectedTile.transform.GetSiblingIndex();
			selectedTile.transform.SetSiblingIndex(tile.transform.GetSiblingIndex());
			tile.transform.SetSiblingIndex(selectedIndex);
		}
		selectedTile.SetToWhite();
		selectedTile = null;

		if (IsInCorrectOrder())
			GetComponent<ICelebrationForBookSteps>().StartCelebration();
	}

	bool IsInCorrectOrder()
	{
		for (int i = 0; i < tiles.childCount; i++)
		{
			if (tiles.GetChild(i).GetComponent<BookSteps_PlaceInCorrectOrderTile>().ID != i)
				return false;
		}
		return true;
	}
}
