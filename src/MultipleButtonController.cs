using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One choice among the child buttons (tap-tap 0, drag 1); each child's press is wired to
/// ButtonPicked with its index.
/// </summary>
public class MultipleButtonController : MonoBehaviour
{
	public IWBSettings setting;
	public SettingsManager settingsManager;
	public Color pickedColor = new Color(1f, 0.5f, 0f, 1f);
	public Color normalColor = Color.white;

	public void SetUp(int index)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).GetComponent<Image>().color = i == index ? pickedColor : normalColor;
		}
	}

	public void ButtonPicked(int index)
	{
		SetUp(index);
		settingsManager.ChangeInIWBSettings(setting, index);
	}
}
