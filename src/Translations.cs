/*
 * Looks up fixed strings by number; an id not in the table makes the dictionary throw
 * KeyNotFoundException.
 */
using System.Collections.Generic;

public static class Translations
{
	private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
	{
		{ 7, "I am opening door after door in 100 Doors Return. Can you find the way through all of them?" }
	};

	public static string GetString(int id)
	{
		return strings[id];
	}
}
