// Stand-in for the ad SDK's types that the client interfaces in src/GoogleMobileAds/Common name.
// Nothing here shows ads.
namespace GoogleMobileAds.Api {
	public class AdSize {
	}

	public class AdRequest {
	}
}
