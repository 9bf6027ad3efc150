using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// A unit button that passes its own position among siblings to the unit selector.
/// </summary>
public class WordSearchUnitSelection : MonoBehaviour, IPointerDownHandler {

	public WordSearchManager unitSelectorForWordSearch;

	public void OnPointerDown(PointerEventData eventData)
	{
		// The first sibling is not a unit button, so unit 0 is sibling 1.
		unitSelectorForWordSearch.UnitSelectionMade(transform.GetSiblingIndex() - 1); //subtract one due to button in hierarchy
	}
}
