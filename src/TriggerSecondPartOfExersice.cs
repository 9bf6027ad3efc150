using UnityEngine;

/// <summary>
/// Shows an exercise's second part once its first part is done.
/// </summary>
public class TriggerSecondPartOfExersice : MonoBehaviour
{
	public GameObject secondPart;

	public void Begin(GameMaster gameMaster)
	{
		secondPart.SetActive(true);
	}
}
