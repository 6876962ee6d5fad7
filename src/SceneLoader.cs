using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Switches scenes by name. Instance makes itself on first use and is kept across scene loads, so
/// no scene has to hold it.
/// </summary>
public class SceneLoader : MonoBehaviour
{
	/// <summary>
	/// main is the menu scene, "menu".
	/// </summary>
	public enum Scenes
	{
		main, level1, level2, level3, level4, plita, blinsl, stolblin, Eating, duhovka, duhovkatort, egsstol, EklerDecoration
	}

	public enum TransitionMethod
	{
		Default
	}

	static SceneLoader instance;

	public static SceneLoader Instance
	{
		get
		{
			if (!instance)
			{
				instance = new GameObject("SceneLoader").AddComponent<SceneLoader>();
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public void SwitchToScene(Scenes scene, TransitionMethod method = TransitionMethod.Default, float duration = -1f)
	{
		SceneManager.LoadScene(scene == Scenes.main ? "menu" : scene.ToString());
	}
}
