using System;
using UnityEngine;

/// <summary>
/// Fills ButtonActions.UIButtons from the toolbar, sets the toolbar for each loaded module and
/// holds the navigation buttons' presses.
/// </summary>
public class ButtonsSetUpController : MonoBehaviour
{
	public Transform toolbar;
	public GameObject navigationBar;
	public GameObject[] InteractionSockets;
	public bool forceThetaskToHideTheNavigationbar;

	GameMaster gameMaster;

	public void Awake()
	{
		gameMaster = GetComponent<GameMaster>();
		ButtonActions.UIButtons = new GameObject[(int)UIButton.PlayPause + 1];
		AddButtons(toolbar);
		AddButtons(navigationBar.transform);
	}

	/// <summary>
	/// Each child of a bar is named after its UIButton, which gives its index.
	/// </summary>
	void AddButtons(Transform bar)
	{
		for (int i = 0; i < bar.childCount; i++)
		{
			Transform button = bar.GetChild(i);
			ButtonActions.UIButtons[(int)Enum.Parse<UIButton>(button.name)] = button.gameObject;
		}
	}

	/// <summary>
	/// Check starts off until a module has an answer to check; show all is on only for exercises;
	/// Next and Previous only where NavigationModel finds a scene; Play/Pause only where the module
	/// has a SAMaster to pause.
	/// </summary>
	public void NewModuleLoaded()
	{
		SetButton(UIButton.Check, false);
		SetButton(UIButton.ShowAll, SceneDetails.WeNeedShowAllOn());
		SetButton(UIButton.Next, NavigationModel.Does_next_scene_exist());
		SetButton(UIButton.Previous, NavigationModel.Does_previous_scene_exist());
		SetButton(UIButton.Up, true);
		SetButton(UIButton.OtherBook, NavigationModel.GetTheOtherBookTypeScene(true) != -1);
		SetButton(UIButton.Reset, true);
		ButtonActions.UIButtons[(int)UIButton.PlayPause].GetComponent<NonDrawingGraphic>().raycastTarget = SceneDetails.soundManager != null;

		navigationBar.SetActive(!forceThetaskToHideTheNavigationbar);
		forceThetaskToHideTheNavigationbar = false;
	}

	void SetButton(UIButton button, bool isOn)
	{
		if (isOn)
			ButtonActions.TurnOn(button);
		else
			ButtonActions.TurnOff(button);
		ButtonActions.SilentlyUntoggle(button);
	}

	public void NextPressed()
	{
		gameMaster.LoadSceneById(NavigationModel.GetNextScene());
	}

	public void PreviousPressed()
	{
		gameMaster.LoadSceneById(NavigationModel.GetPreviousScene());
	}

	public void UpPressed()
	{
		gameMaster.LoadSceneById(NavigationModel.LoadGoUpScene());
	}

	public void OtherBookPressed()
	{
		gameMaster.LoadSceneById(NavigationModel.GetTheOtherBookTypeScene(true));
	}
}
