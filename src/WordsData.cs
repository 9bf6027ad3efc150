/*
 * Holds the lesson text files the word search loads by index.
 */
using UnityEngine;

public class WordsData : MonoBehaviour 
{
	/// <summary>
	/// Read at unit times five plus the lesson button's index.
	/// </summary>
	public TextAsset[] EnglishGreekTextLessonList;
}
