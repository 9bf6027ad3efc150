using System.Collections.Generic;
using UnityEngine;

public static class MyGameUtilities
{
	public static bool AreAllValuesTrue(List<bool> values)
	{
		for (int i = 0; i < values.Count; i++)
		{
			if (!values[i])
				return false;
		}
		return true;
	}

	public static int CountCharsInPath(string path, char character)
	{
		int count = 0;
		for (int i = 0; i < path.Length; i++)
		{
			if (path[i] == character)
				count++;
		}
		return count;
	}

	/// <summary>
	/// count distinct whole numbers from min up to (not including) max, in random order.
	/// </summary>
	public static List<int> GenerateRandomList(int min, int max, int count)
	{
		List<int> numbers = new List<int>();
		for (int i = min; i < max; i++)
		{
			numbers.Add(i);
		}
		return RandomizeExistingList(numbers).GetRange(0, count);
	}

	/// <summary>
	/// The same numbers in a new random order.
	/// </summary>
	public static List<int> RandomizeExistingList(List<int> list)
	{
		List<int> shuffled = new List<int>(list);
		for (int i = shuffled.Count - 1; i > 0; i--)
		{
			int j = Random.Range(0, i + 1);
			int temp = shuffled[i];
			shuffled[i] = shuffled[j];
			shuffled[j] = temp;
		}
		return shuffled;
	}
}
