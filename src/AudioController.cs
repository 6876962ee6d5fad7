using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game's sounds, each on its own stream of an object kept across scene loads. Nothing
/// plays while sounds are off.
/// </summary>
public static class AudioController
{
	static GameObject holder;
	static readonly List<AudioSource> streams = new List<AudioSource>();

	public static void PlaySound(string name)
	{
		if (!GameSettings.IsSoundsEnabled())
			return;
		AudioClip clip = LanguageAudio.GetSoundByName(name);
		if (clip == null)
			return;
		if (!holder)
		{
			holder = new GameObject("AudioController");
			Object.DontDestroyOnLoad(holder);
			streams.Clear();
		}
		// Streams that have finished are freed before a new one is made.
		foreach (AudioSource finished in streams.FindAll(s => !s.isPlaying))
			Object.Destroy(finished);
		streams.RemoveAll(s => !s.isPlaying);
		AudioSource source = holder.AddComponent<AudioSource>();
		source.clip = clip;
		source.Play();
		streams.Add(source);
	}

	/// <summary>
	/// Stops and frees the streams still playing, so that a new line does not overlap the old one.
	/// </summary>
	public static void ReleaseStreams()
	{
		foreach (AudioSource s in streams)
		{
			if (s)
			{
				s.Stop();
				Object.Destroy(s);
			}
		}
		streams.Clear();
	}
}
