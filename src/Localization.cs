/*
 * Maps fixed keys to English interface strings; getText throws KeyNotFoundException for an unknown
 * key.
 */
using System.Collections.Generic;

public static class Localization
{
	private static readonly Dictionary<string, string> texts = new Dictionary<string, string>
	{
		{ "win", "You win!" },
		{ "lose", "Game over" },
		{ "finish", "Finish" },
		{ "pause", "Pause" },
	};

	public static string getText(string key)
	{
		return texts[key];
	}
}
