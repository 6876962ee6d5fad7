// Small working replacements for the particle line that Ekler and Biscuit draw while slicing
// (LineParticle: its two end points), and a stand-in for the ad service (AdmobAd): it answers the
// banner's size in pixels on this display, 320 x 50 density-independent pixels at Screen.dpi.
using UnityEngine;

public class LineParticle : MonoBehaviour
{
	public Vector3[] m_Points = new Vector3[2];
	internal override void OnCopied() => m_Points = (Vector3[])m_Points.Clone();
}

public class AdmobAd
{
	public enum BannerAdType { Universal_Banner_320x50 }
	static AdmobAd instance;
	public static AdmobAd Instance() => instance ?? (instance = new AdmobAd());
	public Vector2 GetAdSizeInPixels(BannerAdType type) => new Vector2(320, 50) * (Screen.dpi / 160);
}
