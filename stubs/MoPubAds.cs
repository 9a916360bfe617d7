// Stand-in for the MoPub ad service: no ads are shown here, so hiding the banner only notes it.
using UnityEngine;

public static class MoPubAds {
	public static void hideBanner(bool shouldDestroy)
	{
		Debug.Log("MoPubAds: banner hidden");
	}
}
