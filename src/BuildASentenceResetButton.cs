/*
 * Drives the reset control of one sentence. Start finds the BuildASentenceComponent on the parent,
 * the text on child 0 and the icon on child 1, so Start must run before the set methods are used.
 * A pointer press resets the sentence. SetToDisabled and SetToActive swap the sprite and colors
 * held on the logic and toggle raycastTarget, so a grey button ignores presses.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BuildASentenceResetButton : MonoBehaviour, IPointerDownHandler
{
	private BuildASentenceComponent buildASentenceComponent;
	private RawImage resetIcon;
	private Image resetButtonImage;
	private TMP_Text resetText;
	public void Start()
	{
		buildASentenceComponent = transform.parent.GetComponent<BuildASentenceComponent>();
		resetIcon = transform.GetChild(1).GetComponent<RawImage>();
		resetButtonImage = GetComponent<Image>();
		resetText = transform.GetChild(0).GetComponent<TMP_Text>();
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		buildASentenceComponent.Reset();
	}

	public void SetToDisabled()
	{
		resetButtonImage.raycastTarget = false;
		resetButtonImage.sprite = buildASentenceComponent.logic.greySprite;
		resetIcon.color = buildASentenceComponent.logic.resetGrey;
		resetText.color = buildASentenceComponent.logic.resetGrey;


	}

	public void SetToActive()
	{
		resetButtonImage.raycastTarget = true;
		resetButtonImage.sprite = buildASentenceComponent.logic.redSprite;
		resetIcon.color = buildASentenceComponent.logic.resetRed;
		resetText.color = buildASentenceComponent.logic.resetRed;

	}
}
