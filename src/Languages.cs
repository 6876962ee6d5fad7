using System;
using UnityEngine;

/// <summary>
/// The languages the game has texts and recordings for.
/// </summary>
public static class Languages
{
	public enum Language
	{
		English, Russian, Polish, Italian, French, Spanish, Portuguese
	}

	/// <summary>
	/// The device's language, or English when it is none of the game's languages.
	/// </summary>
	public static Language GetLanguage()
	{
		Language language;
		return Enum.TryParse(Application.systemLanguage.ToString(), out language) ? language : Language.English;
	}
}
