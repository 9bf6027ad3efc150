using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A settings switch holding the stored value 1 or 0; a press flips it and reports it.
/// </summary>
[RequireComponent(typeof(Image))]
public class ToggleOnOff : MonoBehaviour, IPointerDownHandler
{
	public IWBSettings setting;
	public SettingsManager settingsManager;
	public int value = 1;
	public Sprite oneSprite;
	public Sprite zeroSprite;

	public void SetUp(int _value)
	{
		value = _value;
		GetComponent<Image>().sprite = value == 1 ? oneSprite : zeroSprite;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		SetUp(1 - value);
		settingsManager.ChangeInIWBSettings(setting, value);
	}
}
