// Plain stand-in for the game's AdMob ad service, not rebuilt: it says through Debug.Log what it is asked, and no
// ad ever loads, so a banner or a page is requested and never shown.
using UnityEngine;

public class AdMobCode
{
	public class Banner
	{
		public void Show() { Debug.Log("AdMob: banner shown, no ad loaded"); }
		public void Hide() { Debug.Log("AdMob: banner hidden"); }
	}
	public class Interstitial
	{
		public bool IsLoaded() { return false; }
		public void Show() { }
	}

	static AdMobCode shared;
	public Banner bannerView = new Banner();
	public Interstitial interstitial = new Interstitial();

	public static AdMobCode SharedCode() { return shared ?? (shared = new AdMobCode()); }
	public void RequestBanner() { Debug.Log("AdMob: banner requested, no ad loads"); }
	public void DestroyBanner() { Debug.Log("AdMob: banner destroyed"); }
	public void RequestPage() { Debug.Log("AdMob: page requested, no ad loads"); }
}
