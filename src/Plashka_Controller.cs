/*
 * Shows or hides the Image held in Plashka through a static Instance, hides it on start and keeps
 * the object across scene loads. A nested class reads the Android screen size in pixels.
 * Get_Size_Banner combines that size with the main camera's pixel size and the ad banner's pixel
 * size to set Plashka's RectTransform scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class Plashka_Controller : MonoBehaviour
{
	[SerializeField] private Image Plashka;

	/// <summary>
	/// Assigned in Awake, so it is null until this component has awakened, and each later instance
	/// that awakes replaces it.
	/// </summary>
	public static Plashka_Controller Instance{ get; private set;}

	public void Awake()
	{
		Instance = this;
	}

	void Start ()
	{

		Plashka.GetComponent<Image> ().enabled = false;

		DontDestroyOnLoad (gameObject);
	}

	public void Show_Plashka(bool stat)
	{
		if(stat){Plashka.GetComponent<Image> ().enabled = true;}
		else{Plashka.GetComponent<Image> ().enabled = false;}
	}
	
	void Update ()
	{

	}

	public class DisplayMetricsAndroid
	{
		public static int HeightPixels { get; protected set;}
		public static int WidthPixels { get; protected set;}
		
		/// <summary>
		/// A static constructor runs once, on first use of the class. On any platform but Android
		/// it returns early, and both sizes stay 0.
		/// </summary>
		static DisplayMetricsAndroid()
		{
			if (Application.platform != RuntimePlatform.Android)
				return;
			
			using (var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				using (var metricsClass = new AndroidJavaClass("android.util.DisplayMetrics"))
					using (var metricsObject = new AndroidJavaObject("android.util.DisplayMetrics"))
					using (var activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
					using (var windowManager = activity.Call<AndroidJavaObject>("getWindowManager"))
					using (var display = windowManager.Call<AndroidJavaObject>("getDefaultDisplay"))
				{
					// getMetrics fills the passed DisplayMetrics object, and its fields are read
					// next.
					display.Call("getMetrics", metricsObject);
					HeightPixels = metricsObject.Get <int>("heightPixels");
					WidthPixels  = metricsObject.Get <int>("widthPixels");
				}
		}
	}

	public void Get_Size_Banner()
	{
		float VirabnieniyeW = 0.003125f;
		float VirabnieniyeH= 0.02f;
		
		Vector2 Size_Now_Banner = AdmobAd.Instance().GetAdSizeInPixels(AdmobAd.BannerAdType.Universal_Banner_320x50);
		
		Debug.Log("Size Wight  = " + Camera.main.pixelWidth.ToString());
		Debug.Log("Size Height  = " + Camera.main.pixelHeight.ToString());
		
		Debug.Log("Size WightN  = " + DisplayMetricsAndroid.WidthPixels.ToString());
		Debug.Log("Size HeightN  = " + DisplayMetricsAndroid.HeightPixels.ToString());
		
		Debug.Log("Size plashka   111  = " + Plashka.transform.localScale.ToString());
		Debug.Log("Size plashka   222  = " + Plashka.GetComponent<RectTransform>().localScale.ToString());
		
		Debug.Log("Size banner  = " + Size_Now_Banner.ToString());
		
		float Chislit_W = Size_Now_Banner.x / DisplayMetricsAndroid.HeightPixels * Camera.main.pixelHeight;
		float Chislit_H = Size_Now_Banner.y / DisplayMetricsAndroid.WidthPixels * Camera.main.pixelWidth;

		// Each scaled value is multiplied by its own factor and then increased by 0.1 before it
		// becomes the x or y scale.
		Plashka.GetComponent<RectTransform>().localScale = new Vector2(Chislit_W * VirabnieniyeW + 0.1f, Chislit_H * VirabnieniyeH + 0.1f);
	}
}
