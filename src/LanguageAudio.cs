using UnityEngine;

/// <summary>
/// Finds the game's sounds in Resources: Sounds/&lt;Language&gt;/&lt;name&gt; is the current language's own
/// recording, Sounds/&lt;name&gt; the shared one.
/// </summary>
public static class LanguageAudio
{
	/// <summary>
	/// The clip of that name: the current language's own recording where there is one, else the
	/// shared one; null when there is none. With localized false only the shared one is looked for.
	/// </summary>
	public static AudioClip GetSoundByName(string name, bool localized = true)
	{
		AudioClip clip = localized ? Resources.Load<AudioClip>("Sounds/" + Languages.GetLanguage() + "/" + name) : null;
		return clip != null ? clip : Resources.Load<AudioClip>("Sounds/" + name);
	}
}
