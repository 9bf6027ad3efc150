using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A settings slider: the learner's moves are reported to SettingsManager, SetUp only shows a
/// stored value.
/// </summary>
[RequireComponent(typeof(Slider))]
public class SliderController : MonoBehaviour
{
	public IWBSettings setting;
	public SettingsManager settingsManager;

	public void Awake()
	{
		GetComponent<Slider>().onValueChanged.AddListener(value => settingsManager.ChangeInIWBSettings(setting, value));
	}

	public void SetUp(int value)
	{
		GetComponent<Slider>().SetValueWithoutNotify(value);
	}
}
