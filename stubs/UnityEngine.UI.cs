// Stand-in for Unity's UI, scene management and Android bridge (not the engine itself): UI
// components keep the values the scripts set; LoadScene is carried out by the player loop at the
// end of the frame; the Android classes stand in for the device and answer the display metrics
// from Screen's size.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour { }

	/// <summary>Its value is kept within minValue..maxValue.</summary>
	public class Slider : Behaviour
	{
		public float minValue, maxValue = 1;
		float current;
		public float value { get => current; set => current = value < minValue ? minValue : value > maxValue ? maxValue : value; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Player.pendingScene = sceneName;
		public static Scene GetActiveScene() => new Scene { name = Player.activeScene };
	}
}

namespace UnityEngine.Rendering
{
	/// <summary>The namespace that Sorting.cs names; it uses none of its types.</summary>
	public enum SortingGroupMode { Default }
}

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly Dictionary<string, object> fields = new Dictionary<string, object>();
		public AndroidJavaObject(string className) { }
		public T Call<T>(string methodName, params object[] args) where T : class => new AndroidJavaObject(methodName) as T;
		/// <summary>getMetrics fills the metrics object from Screen's size.</summary>
		public void Call(string methodName, params object[] args)
		{
			if (methodName == "getMetrics" && args[0] is AndroidJavaObject metrics)
			{
				metrics.fields["widthPixels"] = Screen.width;
				metrics.fields["heightPixels"] = Screen.height;
			}
		}
		public T Get<T>(string fieldName) => fields.TryGetValue(fieldName, out var v) ? (T)v : default;
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public T GetStatic<T>(string fieldName) where T : class => new AndroidJavaObject(fieldName) as T;
	}

	public class GUIStyle { }
	public class Texture : Object { }
}
