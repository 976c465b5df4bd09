// Stand-ins for the ad service (ConsoliAds) and the achievements service (KTGameCenter), which
// are not on these machines: each call is printed and kept in Host.log, and nothing is shown.
using UnityEngine;

public class ConsoliAds {
	public static ConsoliAds Instance;
	// Set by the scene where it sets up the ad service.
	public string rateUsURL;

	public string RateUsURL (){
		return rateUsURL;
	}

	public void ShowInterstitial (int placement){
		Host.Record ("ShowInterstitial " + placement);
	}
}

public class KTGameCenter {
	static KTGameCenter sharedCenter = new KTGameCenter ();

	public static KTGameCenter SharedCenter (){
		return sharedCenter;
	}

	public void SubmitAchievement (int percent, string id, bool banner){
		Host.Record ("SubmitAchievement " + percent + " " + id + " " + banner);
	}
}
