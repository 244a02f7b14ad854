using UnityEngine;

public class JCBridge : MonoBehaviour {
	
	//Public variables.
	public static int inAppRequest, inAppResponse; 	// Request product purchase and response.
	public static int lbNumber, lbScore;			// Leaderboard serial number and score to update.
	public static bool lbLaunch, achLaunch;			// Launch commands for leaderboards and achievements.
	public static bool interstitialLaunch;			// Launch command for ad interstitial.
			
	// Sets default values.
	void Awake() {
		// Statics outlive the component, so each new instance's Awake clears any request still
		// pending, including ones set before it was created.
		inAppRequest=0; inAppResponse=0;					
		lbNumber=0; lbScore=0;			
		lbLaunch=false; achLaunch=false;
		interstitialLaunch=false;
	}

	// Receive submit score instructions from scripts in the main thread
	// and store in bridge variables.
	public static void SubmitScore(int leaderboardSerialNumberInUltimateMobileSettings, int leaderboardScoreToBeSubmitted) {
		// A second call before these are read overwrites the first, so only the latest pending
		// submission is held.
		lbNumber=leaderboardSerialNumberInUltimateMobileSettings;
		lbScore=leaderboardScoreToBeSubmitted;
	}
	
	// Receive launch leaderboard instruction from scripts in the main thread
	// and set bridge variable.
	public static void LaunchLeaderboards() {
		lbLaunch=true;
	}

	// Receive launch achievement instruction from scripts in the main thread
	// and set bridge variable.
	public static void LaunchAchievements() {
		achLaunch=true;
	}

	public static void LaunchAdInterstitial() {
		interstitialLaunch=true;
	}

	// Hands each pending request to the plugins on the main thread and clears it; the store's
	// answer comes back in inAppResponse.
	void Update() {
		if (inAppRequest != 0) { inAppResponse = InAppStore.Purchase(inAppRequest); inAppRequest = 0; }
		if (lbNumber != 0) { GameServices.SubmitScore(lbNumber, lbScore); lbNumber = 0; }
		if (lbLaunch) { GameServices.ShowLeaderboards(); lbLaunch = false; }
		if (achLaunch) { GameServices.ShowAchievements(); achLaunch = false; }
		if (interstitialLaunch) { AdNetwork.ShowInterstitial(); interstitialLaunch = false; }
	}
	
}
