/// <summary>
/// What GameMaster and SceneDetails call on every module logic found on a scene's ModuleOfTask.
/// </summary>
public interface IInteractiveModuleLogic
{
	void PassGameMaster(GameMaster theGameMaster);
	bool Check(bool isCheckPressed);
	void ShowAll(bool isShowAllPressed);
	void ReInstatePlayerSelections();
	bool ShouldCheckReActivate();
	Modules ReturnModuleType();
	void HideThisTask();
}
