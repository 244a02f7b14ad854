/*
 * Polls FacebookInterface's request flags once per frame after initialisation and turns each into
 * Facebook SDK calls, clearing the flag first so every raised request is handled once. Login
 * starts a chain of Graph API requests whose callbacks fill the static friends, scores and photo
 * collections and copy names, scores and photos into FacebookInterface's arrays. Logout resets the
 * same state and empties all three collections, and posting a score waits until login has set
 * isDataLoaded.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Facebook;
using Facebook.MiniJSON;

/// <summary>
/// Does the work behind FacebookInterface's flags: initialises Facebook, logs in and loads the
/// player, the friends, their photos and the scores that FacebookScrollingInterface lists, logs
/// out, sends invites and posts the best score.
/// </summary>
public class LocalFacebookManager : MonoBehaviour
{
	// Photos by user id, the score list ({user: {id, name}, score}) and the friends
	// ({id, first_name, picture: {data: {url}}}), as Facebook's JSON gives them.
	public static Dictionary<string, Texture> friendImages = new Dictionary<string, Texture>();
	public static List<object> scores = new List<object>();
	public static List<object> friends = new List<object>();

	/// <summary>
	/// If the SDK is already initialised, as when the scene is loaded again, OnInitComplete runs
	/// straight away.
	/// </summary>
	void Start()
	{
		if (!FB.IsInitialized)
			FB.Init(OnInitComplete);
		else
			OnInitComplete();
	}

	void OnInitComplete()
	{
		FacebookInterface.isInitialized = true;
		// A session that is still open counts as logged in without a new Login call.
		FacebookInterface.isLoggedIn = FB.IsLoggedIn;
	}

	void Update()
	{
		// Until then every flag stays raised and is handled on a later frame.
		if (!FacebookInterface.isInitialized)
			return;
		if (FacebookInterface.loginRequest)
		{
			FacebookInterface.loginRequest = false;
			if (!FB.IsLoggedIn)
				FB.Login("public_profile,user_friends,publish_actions", OnLoggedIn);
		}
		if (FacebookInterface.logoutRequest)
		{
			FacebookInterface.logoutRequest = false;
			FB.Logout();
			FacebookInterface.isLoggedIn = false;
			FacebookInterface.isDataLoaded = false;
			FacebookInterface.playerName = null;
			FacebookInterface.playerPhoto = null;
			friendImages.Clear();
			scores.Clear();
			friends.Clear();
		}
		if (FacebookInterface.friendInviteRequest)
		{
			FacebookInterface.friendInviteRequest = false;
			if (FB.IsLoggedIn)
				FB.AppRequest("Come and fly with me!", null, null, null, null, string.Empty, "Invite Friends", null);
		}
		// The reply to the POST reloads the score list, so the posted score appears in the arrays.
		if (FacebookInterface.shouldUpdateScores && FacebookInterface.isDataLoaded)
		{
			FacebookInterface.shouldUpdateScores = false;
			// The stored best score, PlayerPrefs key playerScore, is sent as text in the form.
			var form = new Dictionary<string, string> { { "score", "" + PlayerPrefs.GetInt("playerScore") } };
			FB.API("/me/scores", HttpMethod.POST, result => LoadScores(), form);
		}
	}

	void OnLoggedIn(FBResult result)
	{
		if (!FB.IsLoggedIn)
			return;
		FacebookInterface.isLoggedIn = true;
		FB.API("/me?fields=id,name", HttpMethod.GET, me =>
		{
			FacebookInterface.playerName = (string)((Dictionary<string, object>)Json.Deserialize(me.Text))["name"];
		});
		LoadPicture(FB.UserId);
		FacebookInterface.playerPhoto = friendImages[FB.UserId];
		FB.API("/me/friends?fields=id,first_name,picture", HttpMethod.GET, list =>
		{
			friends = (List<object>)((Dictionary<string, object>)Json.Deserialize(list.Text))["data"];
			foreach (Dictionary<string, object> friend in friends)
				LoadPicture((string)friend["id"]);
		});
		LoadScores();
		FacebookInterface.isDataLoaded = true;
	}

	void LoadPicture(string id)
	{
		// Photos arrive asynchronously and are stored by user id, replacing any earlier one.
		FB.API("/" + id + "/picture?type=square", HttpMethod.GET, picture => friendImages[id] = picture.Texture);
	}

	void LoadScores()
	{
		FB.API("/app/scores?fields=score,user", HttpMethod.GET, list =>
		{
			scores = (List<object>)((Dictionary<string, object>)Json.Deserialize(list.Text))["data"];
			var rows = scores.Cast<Dictionary<string, object>>().ToArray();
			// All three arrays come from the same rows in the same order, so index i of scores,
			// names and photos describes one entry.
			FacebookInterface.scores = rows.Select(row => System.Convert.ToInt32(row["score"])).ToArray();
			FacebookInterface.names = rows.Select(row => (string)((Dictionary<string, object>)row["user"])["name"]).ToArray();
			FacebookInterface.photos = rows.Select(row => friendImages[(string)((Dictionary<string, object>)row["user"])["id"]]).ToArray();
		});
	}
}
