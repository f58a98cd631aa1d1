// Plain stand-in for the game's AdMob ad service, not rebuilt: no ad ever loads, so a banner or a page is
// requested and never shown.
public class AdMobCode
{
	public class Banner
	{
		public void Show() { }
		public void Hide() { }
	}
	public class Interstitial
	{
		public bool IsLoaded() { return false; }
		public void Show() { }
	}

	static AdMobCode shared;
	public Banner bannerView = new Banner();
	public Interstitial interstitial = new Interstitial();
	public int Requests { get; private set; }

	public static AdMobCode SharedCode() { return shared ?? (shared = new AdMobCode()); }
	public void RequestBanner() { Requests++; }
	public void DestroyBanner() { }
	public void RequestPage() { Requests++; }
}
