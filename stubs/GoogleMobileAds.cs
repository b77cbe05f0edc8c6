// Stand-in for the Google Mobile Ads types that the client interfaces in src/GoogleMobileAds name.
// Nothing calls their members.
namespace GoogleMobileAds.Api {
	public class AdSize {
	}

	public class AdRequest {
	}
}
