using UnityEngine;

/// <summary>
/// The player's settings, kept in PlayerPrefs.
/// </summary>
public static class GameSettings
{
	/// <summary>
	/// Sounds are on unless the "Sounds" setting has been set to 0.
	/// </summary>
	public static bool IsSoundsEnabled()
	{
		return PlayerPrefs.GetInt("Sounds", 1) != 0;
	}
}
