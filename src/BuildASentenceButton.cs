/*
 * Acts as a word tile in a build-a-sentence exercise. On press it sends its sibling index to the
 * BuildASentenceComponent two levels up. FinalForm falls back to the child text when left empty.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class BuildASentenceButton : MonoBehaviour, IPointerDownHandler
{
	public string FinalForm;
	public int AlternativeValue = -1;
	public void Start()
	{
		if (FinalForm == string.Empty)
			FinalForm = GetComponentInChildren<TMP_Text>().text;
	}
	public void OnPointerDown(PointerEventData eventData)
	{
		transform.parent.parent.GetComponent<BuildASentenceComponent>().ButtonClicked(transform.GetSiblingIndex());
	}

}
