// Stand-in for Google Mobile Ads: there is no ad network; a banner only keeps its state.
namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		TopRight
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest ();
		}
	}

	public class BannerView
	{
		public bool Loaded, Shown, Destroyed;
		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}
		/// <summary>
		/// Loaded at once, no request made.
		/// </summary>
		public void LoadAd(AdRequest request) => Loaded = true;
		public void Show() => Shown = !Destroyed;
		public void Destroy()
		{
			Destroyed = true;
			Shown = false;
		}
	}
}
