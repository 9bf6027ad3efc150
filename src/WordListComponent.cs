using TMPro;
using UnityEngine;

/// <summary>
/// A word list row; child 0 and child 2 hold the SimpleToggleButtons of its English and Greek text.
/// </summary>
public class WordListComponent : MonoBehaviour
{
	public TMP_Text EnglishText;
	public TMP_Text GreekText;
	public bool isEnglishVisible = true;
	public bool isGreekVisible;

	public void ShowEnglishText()
	{
		EnglishText.gameObject.SetActive(true);
		isEnglishVisible = true;
	}

	public void HideEnglishText()
	{
		EnglishText.gameObject.SetActive(false);
		isEnglishVisible = false;
	}

	public void ShowGreekText()
	{
		GreekText.gameObject.SetActive(true);
		isGreekVisible = true;
	}

	public void HideGreekText()
	{
		GreekText.gameObject.SetActive(false);
		isGreekVisible = false;
	}
}
