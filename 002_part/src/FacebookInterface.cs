/*
 * Static fields shared by other scripts hold social-login request and state flags, player data and
 * leaderboard arrays, and Start resets the score, play count and update flag.
 */
using UnityEngine;



public class FacebookInterface : MonoBehaviour {
	
	// Public request flags.
	public static bool loginRequest, logoutRequest, friendInviteRequest;
	
	// Public state flags.
	public static bool isInitialized, isLoggedIn, isDataLoaded;
	
	// Public data.
	public static string playerName;
	public static int playerScore;
	public static Texture playerPhoto;
	
	public static int playerScoreBackUp;

	public static int isPlaying;

	public static int[] scores;
	public static string[] names;
	public static Texture[] photos;
	
	
	public static bool shouldUpdateScores;
	public static int currentScore;
	

	// Set default values.
	void Start () {
		// These are static, so each instance's Start resets the same shared values.
		playerScore = 0;
		isPlaying = 0;
		shouldUpdateScores = false;
	}
	
}
