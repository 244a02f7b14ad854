/*
 * Builds and drives a vertically scrolling Facebook leaderboard made of legacy GUITexture and
 * GUIText objects, all parented under one 'Pallets' object whose y position is the scroll offset.
 * Update lays out the rows once. Online, the rows come from LocalFacebookManager scores and
 * friends; offline, there is a single CONNECT row. After that, every frame Update applies
 * momentum, iTween snap-back to the scroll bounds and off-screen culling. The mouse handlers share
 * speed, prevPoint and the isTouched/isMoved flags: a press shrinks the row under the finger, a
 * drag scrolls and cancels the press, and a release without movement becomes a login request, a
 * challenge or an invite. The isInitialized field sequences all this, and an offline list is torn
 * down and rebuilt online once FacebookInterface reports login and loaded data.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Facebook;
using Facebook.MiniJSON;

/// <summary>
/// Needs a GUITexture and an AudioSource on the same object; that GUITexture's area receives the
/// OnMouse events, and its inset width sets the row width.
/// </summary>
public class FacebookScrollingInterface : MonoBehaviour {
	
	//Components
	public Texture palletTexture;
	/// <summary>
	/// Background for the single offline row, which shows CONNECT.
	/// </summary>
	public Texture palletTextureLogin;
	/// <summary>
	/// Background for friends with no score entry, whose rows send invites.
	/// </summary>
	public Texture palletTextureInvite;
	public Texture photoTexture;
	/// <summary>
	/// Indexed by rank minus one, so it needs at least three entries for the top three scored rows.
	/// </summary>
	public Texture[] medalTextures;
	/// <summary>
	/// Its scaled inset height is the top edge from which rows are stacked downwards.
	/// </summary>
	public GUITexture background;
	public Font labelFont;
	
	public AudioClip batchHitSound;
	
	//variables
	private float palletWidth,palletHeight,photoSide,photoGapX,photoGapY;
	private int labelSize,totalPallets;
	private float contentHeight;
	/// <summary>
	/// Row objects in display order, score rows first and then invite rows; index i matches
	/// friendIds[i], and the tap handler relies on that order.
	/// </summary>
	private GameObject[] palletsArray;
	private GameObject parent;
	private string[] friendIds;
	private Vector2 scrollPosition; 
	private Vector2 prevPoint;
	/// <summary>
	/// Only y is used: the parent's viewport y in pixels, added to row insets for culling and
	/// subtracted from touch points for hit tests.
	/// </summary>
	private Vector2 parentPositionInPixels;
	/// <summary>
	/// Drag velocity in pixels per 60 fps frame, positive when the finger moves down; it carries
	/// over after release as momentum.
	/// </summary>
	private float speed;
	
	private float palletGap;
	/// <summary>
	/// Largest allowed viewport y for the parent, reached when scrolled furthest up; Update eases
	/// back to it when exceeded.
	/// </summary>
	private float lowerEnd;
	/// <summary>
	/// Smallest allowed viewport y for the parent; zero shows the first row at the top.
	/// </summary>
	private float upperEnd;
	/// <summary>
	/// isInitialized is 0 before any build, 1 for the online list, 2 for the offline list, and -1
	/// once the offline list is destroyed and waiting to be rebuilt. isTouched and isMoved are 0/1
	/// flags for an active press and for a press that has scrolled. loadingDelay counts frames
	/// before the rebuild.
	/// </summary>
	private int isTouched,isMoved,isInitialized,loadingDelay;
	/// <summary>
	/// Zero until the first InitVariables call, so it also marks whether the one-time screen
	/// scaling has run; afterwards it is the pressed row's size factor.
	/// </summary>
	private float buttonPressFraction;
	
	// Awake is called when the script instance is being loaded.
    void Awake () 
	{
	}
	
	// Use this for initialization
	void Start () 
	{
		// Flags FacebookInterface to refresh scores when this view starts.
		FacebookInterface.shouldUpdateScores = true;
		// Any stored effects value other than 1 mutes this object's AudioSource; this includes a
		// missing key, which PlayerPrefs reads as 0.
		if(PlayerPrefs.GetInt("effects") != 1)
			audio.volume = 0;
	}
	
	/// <summary>
	/// Derives all row dimensions from this object's inset width and creates a fresh 'Pallets'
	/// parent. It runs before every build, including the rebuild after login.
	/// </summary>
	void InitVariables()
	{		
		isTouched = 0;
		// Scales this object's and the background's insets from a 480x320 layout to the real
		// screen, on the first call only, because repeating it on a rebuild would compound the
		// scale; on 960x640 each value doubles.
		if(buttonPressFraction == 0)
		{
			guiTexture.pixelInset = new Rect(guiTexture.pixelInset.x * (Screen.width/480f),guiTexture.pixelInset.y * (Screen.height/320f),guiTexture.pixelInset.width * (Screen.width/480f),guiTexture.pixelInset.height * (Screen.height/320f));
		
			background.guiTexture.pixelInset = new Rect(background.guiTexture.pixelInset.x * (Screen.width/480f),background.guiTexture.pixelInset.y * (Screen.height/320f),background.guiTexture.pixelInset.width * (Screen.width/480f),background.guiTexture.pixelInset.height * (Screen.height/320f));
		}
		
		buttonPressFraction = 0.95f;
		
		// Example on 960x640: the gap is 5 px. With a scaled inset width of 300, palletWidth is
		// 290, palletHeight 90, photoSide 64.8, photoGapX about 16, photoGapY about 13 and
		// labelSize 22.
		palletGap = (Screen.width/480f)*2.5f;
		
		palletWidth = guiTexture.pixelInset.width - (palletGap*2);
		// Height is taken from the full inset width, not palletWidth, at a 150:45 ratio.
		palletHeight = guiTexture.pixelInset.width * 45 /150;
		photoSide = palletHeight * 0.72f;
		photoGapX = palletWidth* 5.5f/100;
		photoGapY = palletHeight * 14.5f/100;
		labelSize = (int)(palletHeight * 25.25f/100);
				
		// Scrolling moves only this object; every row is parented under it.
		parent = new GameObject("Pallets");
	}

	/// <summary>
	/// Lays out score rows first, then invite rows for friends with no score entry. Each row is a
	/// pallet with photo, label and optional medal children. At the end it sets the scroll bounds
	/// from the lowest row's position.
	/// </summary>
	void CreateOnlineScrollview()
	{	
		// Room for every scored and friend row; trimmed to the rows built below.
		totalPallets = LocalFacebookManager.scores.Count + LocalFacebookManager.friends.Count;
		print("PhotosCount: "+ LocalFacebookManager.friendImages.Count);
		
		palletsArray = new GameObject[totalPallets];
		friendIds = new string[totalPallets];
		// Row numbers are 1-based: index is the rank shown in the label, and index minus one is
		// the array slot.
		int index = 1;
		foreach(System.Object obj in LocalFacebookManager.scores)
		{
			// Each score entry must be a dictionary with a 'user' dictionary holding 'name' and
			// 'id', plus a 'score' value; a missing key or wrong type throws.
			Dictionary<string,object> dict = (Dictionary<string,object>)obj;
			Dictionary<string,object> userObject = (Dictionary<string,object>)dict["user"];
			// Only the first word of the name is kept, so the label reads rank, first name, then
			// the score on a second line.
			string label = ((string)userObject["name"]).Split(' ')[0]+"\n";
			
			string score= string.Empty+ dict["score"];
			friendIds[index-1] = (string)userObject["id"];
			
			// Rows stack down from the background's top edge. With background height 640,
			// palletHeight 90 and gap 5, row 1 sits at y 545 and row 7 at -25, below the screen.
			Vector2 pos = new Vector2(palletGap,background.guiTexture.pixelInset.height-((palletHeight+palletGap)*index));
			// Overwritten for every row, so after both loops it holds the lowest row's y.
			contentHeight = pos.y;
			GameObject pallet = new GameObject();
			// The pallet sits at z 5 and its children at 11, which draws photo, label and medal in
			// front of the pallet.
			pallet.transform.position = new Vector3(0,0,5f);
			pallet.AddComponent<GUITexture>();
			pallet.guiTexture.texture = palletTexture;
			// Insets are stored shifted by half the screen and with the full screen size
			// subtracted from width and height. The touch handlers add these back to get the
			// on-screen rectangle, so any new inset must follow the same convention.
			pallet.guiTexture.pixelInset = new Rect((Screen.width/2f)+pos.x,(Screen.height/2f)+pos.y, palletWidth - Screen.width,palletHeight- Screen.height);
			pallet.transform.parent = parent.transform;
			
			// Children must be added in the order photo, label, then optional medal, because the
			// touch handlers reach them through GetChild(0), (1) and (2).
			GameObject photoParent = new GameObject();
			photoParent.transform.position = new Vector3(0,0,11f);
			photoParent.AddComponent<GUITexture>();
			// Placeholder photo, replaced only if LocalFacebookManager already holds an image for
			// this id.
			photoParent.guiTexture.texture = photoTexture;
			photoParent.guiTexture.pixelInset = new Rect((Screen.width/2f)+pos.x + photoGapX,(Screen.height/2f)+pos.y + photoGapY, photoSide- Screen.width,photoSide- Screen.height);
			photoParent.transform.parent = pallet.transform;
			
			Texture texture;
			if (LocalFacebookManager.friendImages.TryGetValue((string)userObject["id"],out texture)) 
			{
				photoParent.guiTexture.texture = texture;
			}
			
			GameObject nameParent = new GameObject();
			nameParent.transform.position = new Vector3(0,0,11f);
			nameParent.AddComponent<GUIText>();
			nameParent.guiText.text = string.Empty+index+". "+label + string.Empty + score;
			nameParent.guiText.alignment = TextAlignment.Center;
			nameParent.guiText.font = labelFont;
			nameParent.guiText.fontSize = labelSize;
			nameParent.guiText.anchor = TextAnchor.MiddleLeft;
			nameParent.guiText.fontStyle = FontStyle.Normal;
			nameParent.guiText.material.color = Color.white;
			nameParent.guiText.pixelOffset = new Vector2(pos.x + palletWidth*35/100 , pos.y + palletHeight*50/100);
			nameParent.transform.parent = pallet.transform;
			
			// Medals go only to the first three rows with a nonzero score; Convert throws if the
			// score text is not an integer.
			if(index <= 3 && Convert.ToInt32(score) != 0)
			{
				GameObject medalParent = new GameObject();
				medalParent.transform.position = new Vector3(0,0,11f);
				medalParent.AddComponent<GUITexture>();
				medalParent.guiTexture.texture = medalTextures[index - 1];
				medalParent.guiTexture.pixelInset = new Rect((Screen.width/2f)+pos.x + palletWidth *85 /100 , (Screen.height/2f)+ pos.y + palletHeight*35/100, photoSide*60/100- Screen.width, (photoSide*60/100)*1.16f - Screen.height);
				medalParent.transform.parent = pallet.transform;
				medalParent.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
				
				// The medal starts invisible and at 1.1 scale so it can pop in later.
				iTween.FadeTo(medalParent,iTween.Hash("alpha", 0, "time", 0.0f,"easetype", iTween.EaseType.linear));
				
				float animDuration = 0.2f;
				// Staggers the medals at 1.22 s, 1.44 s and 1.66 s for ranks 1 to 3.
				float animDelay = 1.0f + (float)index * (animDuration * 1.1f);
				// On completion iTween calls playHitSound by name on this object, one hit per
				// medal.
				iTween.ScaleTo(medalParent,iTween.Hash("delay", animDelay, "scale", new Vector3(1f, 1f, 1f), "time", animDuration, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "playHitSound", "oncompletetarget", this.gameObject));
				iTween.FadeTo(medalParent,iTween.Hash("delay", animDelay, "alpha", 1, "time", 0.0f, "easetype", iTween.EaseType.linear));
				// Shakes the whole list sideways right after each medal lands.
				Hashtable shakeHahtable = new Hashtable();
				shakeHahtable.Add("x",0.0075);
				shakeHahtable.Add("delay",animDelay + animDuration);
				shakeHahtable.Add("time",animDuration * 3/4);
				iTween.ShakePosition(parent,shakeHahtable);
			}			
			
			palletsArray[index - 1] = pallet;
			index++;
		}
		
		
		// Each friend must be a dictionary with 'id', 'first_name' and picture.data.url; any
		// missing key throws.
		foreach(System.Object obj in LocalFacebookManager.friends)
		{
			Dictionary<string,object> dict = (Dictionary<string,object>)obj;
			Dictionary<string,string> userInfo = new Dictionary<string,string>();
			userInfo["id"] = (string)dict["id"];
			userInfo["first_name"] = (string)dict["first_name"];
			Dictionary<string,object> pictureJDict = (Dictionary<string,object>)dict["picture"];
			Dictionary<string,object> dataDict = (Dictionary<string,object>)pictureJDict["data"];
			userInfo["image_url"] = (string)dataDict["url"];
			int isPresentInScore = 0;
			
			// Scans the whole score list for each friend, so a friend already shown as a scored
			// row gets no invite row.
			foreach(System.Object friendObj in LocalFacebookManager.scores)
			{
				Dictionary<string,object> scoreDict = (Dictionary<string,object>)friendObj;
				Dictionary<string,object> userObject = (Dictionary<string,object>)scoreDict["user"];
				string ids = (string)userObject["id"];
				if(string.Equals( ids, userInfo["id"] ))
				{					
					isPresentInScore = 1;
				}
			}
			if(isPresentInScore == 1)
				continue;
			
			// index continues from the score rows, so invite rows follow them without gaps.
			friendIds[index-1] = userInfo["id"];
			
			Vector2 pos = new Vector2(palletGap,background.guiTexture.pixelInset.height-((palletHeight+palletGap)*index));
			contentHeight = pos.y;
			GameObject pallet = new GameObject();
			pallet.transform.position = new Vector3(0,0,5f);
			pallet.AddComponent<GUITexture>();
			pallet.guiTexture.texture = palletTextureInvite;
			pallet.guiTexture.pixelInset = new Rect((Screen.width/2f)+pos.x,(Screen.height/2f)+pos.y,palletWidth- Screen.width,palletHeight- Screen.height);
			
			pallet.transform.parent = parent.transform;
			
			GameObject photoParent = new GameObject();
			photoParent.transform.position = new Vector3(0,0,11f);
			photoParent.AddComponent<GUITexture>();
			photoParent.guiTexture.texture = photoTexture;
		
			photoParent.guiTexture.pixelInset = new Rect((Screen.width/2f)+pos.x + photoGapX,(Screen.height/2f)+pos.y + photoGapY, photoSide- Screen.width,photoSide- Screen.height);
			photoParent.transform.parent = pallet.transform;
			
			Texture texture;
			if (LocalFacebookManager.friendImages.TryGetValue(userInfo["id"],out texture)) 
			{
				photoParent.guiTexture.texture = texture;
			}
			
			GameObject nameParent = new GameObject();
			nameParent.transform.position = new Vector3(0,0,11f);
			nameParent.AddComponent<GUIText>();
			nameParent.guiText.text = userInfo["first_name"]  + "\n";
			nameParent.guiText.alignment = TextAlignment.Center;
			nameParent.guiText.font = labelFont;
			nameParent.guiText.fontSize = labelSize;
			nameParent.guiText.anchor = TextAnchor.MiddleLeft;
			nameParent.guiText.fontStyle = FontStyle.Normal;
			nameParent.guiText.material.color = Color.white;
			nameParent.guiText.pixelOffset = new Vector2(pos.x + palletWidth*35/100 , pos.y + palletHeight*50/100);
			nameParent.transform.parent = pallet.transform;
			
			palletsArray[index - 1] = pallet;
			index++;
		}
		// Drops the slots reserved for skipped friends. For example, 3 scores and 5 friends, 2 of
		// whom have scores, allocate 8 slots and keep 6.
		totalPallets = index - 1;
		Array.Resize(ref palletsArray, totalPallets);
		Array.Resize(ref friendIds, totalPallets);
		
		// When the lowest row ends below the screen bottom, the list may scroll up by that
		// overflow plus one gap, in viewport units. For example, contentHeight -25, gap 5 and
		// screen height 640 give 30/640, about 0.047.
		if(contentHeight < 0)
		{
			lowerEnd = (-contentHeight + palletGap) / Screen.height;
			upperEnd = 0;
		}
		else
		{
			lowerEnd = 0;
			upperEnd = 0;
		}
		// Starts half a screen low; Update sees y below upperEnd and eases it up, giving a
		// slide-in.
		parent.transform.position = new Vector3(parent.transform.position.x,parent.transform.position.y-0.5f,parent.transform.position.z);
		// From here on, Update and the touch handlers act on this list.
		isInitialized = 1;
	}
	
	/// <summary>
	/// Target of the medal ScaleTo oncomplete callback, which iTween looks up by this name.
	/// </summary>
	void playHitSound()
	{
		audio.PlayOneShot(batchHitSound);
	}
	
	/// <summary>
	/// Builds one login row reading CONNECT with its photo child hidden. It keeps the photo and
	/// label children so the touch handlers' GetChild calls still work.
	/// </summary>
	void CreateOfflineScrollview()
	{		
		totalPallets = 1;
		
		palletsArray = new GameObject[totalPallets];
		
		
		for(int index = 1; index <= totalPallets; index++)
		{			
			Vector2 pos = new Vector2(palletGap,background.guiTexture.pixelInset.height-((palletHeight+palletGap)*index));
			contentHeight = pos.y;
			GameObject pallet = new GameObject();
			pallet.transform.position = new Vector3(0,0,5f);
			pallet.AddComponent<GUITexture>();
			pallet.guiTexture.texture = palletTextureLogin;
			
			pallet.guiTexture.pixelInset = new Rect((Screen.width/2f)+pos.x,(Screen.height/2f)+pos.y, palletWidth- Screen.width,palletHeight- Screen.height);
			pallet.transform.parent = parent.transform;
			
			GameObject photoParent = new GameObject();
			photoParent.transform.position = new Vector3(0,0,11f);
			photoParent.AddComponent<GUITexture>();
			photoParent.guiTexture.texture = photoTexture;
			photoParent.guiTexture.enabled = false;
			photoParent.guiTexture.pixelInset = new Rect((Screen.width/2f)+pos.x + photoGapX,(Screen.height/2f)+pos.y + photoGapY, photoSide- Screen.width,photoSide- Screen.height);
			photoParent.transform.parent = pallet.transform;
			
			GameObject nameParent = new GameObject();
			nameParent.transform.position = new Vector3(0,0,11f);
			nameParent.AddComponent<GUIText>();
			nameParent.guiText.text = "CONNECT";
			nameParent.guiText.alignment = TextAlignment.Center;
			nameParent.guiText.font = labelFont;
			nameParent.guiText.fontSize = labelSize;
			nameParent.guiText.anchor = TextAnchor.MiddleLeft;
			nameParent.guiText.fontStyle = FontStyle.Normal;
			nameParent.guiText.material.color = Color.white;
			nameParent.guiText.pixelOffset = new Vector2(pos.x + palletWidth*35/100 , pos.y + palletHeight*50/100);
			nameParent.transform.parent = pallet.transform;
			
			palletsArray[index - 1] = pallet;
		}
		
		// When the single row fits on screen, both bounds are -0.35, so the row rests 0.35 of the
		// screen below its built position.
		if(contentHeight < 0)
		{
			lowerEnd = (-contentHeight + palletGap) / Screen.height;
			upperEnd = 0;
		}
		else
		{
			lowerEnd = -0.35f;
			upperEnd = -0.35f;
		}
		// Starts a full screen low; Update then eases it up to the -0.35 bound.
		parent.transform.position = new Vector3(parent.transform.position.x,parent.transform.position.y-1f,parent.transform.position.z);
		// State 2 also lets Update watch for a later login and replace this list.
		isInitialized = 2;		
	}
	// Update is called once per frame
	void Update () 
	{
		// Momentum, snap-back and culling run only while a list exists.
		if(isInitialized > 0)
		{
			if(isTouched == 0)
			{					
				// Momentum shrinks by 1/1.05 each frame and stops below 0.3; a speed of 10 falls
				// under 0.3 after about 72 frames.
				if(speed>0)speed/=1.05f;
				if(speed<0)speed/=1.05f;
				if(speed > -0.3 && speed <0.3)speed = 0;
										
				// Speed is in pixels, so dividing by screen height converts it to the parent's
				// viewport units.
				parent.transform.position = new Vector3(parent.transform.position.x,parent.transform.position.y - speed/Screen.height,parent.transform.position.z);
				// Waits for running tweens such as the medal shake before snapping back, except in
				// the online state, where the check runs every frame.
				if(iTween.Count(parent) == 0 || isInitialized == 1 )
				{
					// Moving past either bound starts an easeOutBack tween back to that bound,
					// overshooting slightly.
					if(parent.transform.position.y < upperEnd)
						iTween.MoveTo(parent, iTween.Hash("position", new Vector3(parent.transform.position.x,upperEnd,parent.transform.position.z), "time", 0.35f, "easetype", iTween.EaseType.easeOutBack));
					else if(parent.transform.position.y > lowerEnd)
						iTween.MoveTo(parent, iTween.Hash("position",new Vector3(parent.transform.position.x, lowerEnd, parent.transform.position.z),  "time",0.35f, "easetype", iTween.EaseType.easeOutBack));
				}
			}//end of IF isTouched
		
			parentPositionInPixels.y = parent.transform.position.y * Screen.height;
			
		
			if(palletsArray != null)
			{
				for(int i=0; i< palletsArray.Length; i++)
				{				
					// Hides rows whose on-screen bottom lies more than one row above the screen
					// top or more than two rows below the screen bottom; only the pallet's own
					// flag is toggled.
					if((palletsArray[i].guiTexture.pixelInset.y - (Screen.height/2f) + parentPositionInPixels.y >  Screen.height + palletHeight)
						|| (palletsArray[i].guiTexture.pixelInset.y - (Screen.height/2f) + parentPositionInPixels.y <  (- (palletHeight * 2)) ) )
					{
						palletsArray[i].guiTexture.active = false;
						continue;
					}
					else
					{				
						palletsArray[i].guiTexture.active = true;
					}						
				}//end of FOR loop
			}//end if IF		
			
		}//end of if (isInitialized)
		
		// The first build happens here, so that frame only lays out rows.
		if(isInitialized == 0)
		{
			InitVariables();
			if(FacebookInterface.isInitialized && FacebookInterface.isLoggedIn)
			{
				print("CreateOnlineScrollview...");
				CreateOnlineScrollview();
			}
			else
			{
				CreateOfflineScrollview();
			}
		}
		
		// Offline list waiting for login. Once data is loaded, the first frame destroys it, and
		// state -1 stops the blocks above. After more than 150 frames, about 2.5 s at 60 fps, the
		// list is rebuilt online; InitVariables skips the rescale, and state 1 ends this branch.
		if(isInitialized == 2 || isInitialized == -1)
		{	
			if(FacebookInterface.isInitialized && FacebookInterface.isLoggedIn && FacebookInterface.isDataLoaded)
			{
				loadingDelay++;
				if(loadingDelay == 1)
				{
					Destroy(parent);
					isInitialized = -1;
				}
				if(loadingDelay > 150)
				{
					InitVariables();
					CreateOnlineScrollview();
				}
			}		
		}
	}//end of update
	
	/// <summary>
	/// Press feedback: shrinks the row under the finger to buttonPressFraction of its size about
	/// its center, then stops tweens on the list and starts tracking the drag.
	/// </summary>
	void OnMouseDown()
	{				
		if(isInitialized > 0)
		{
			Vector2 rawMousePoint =  new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			
			if(palletsArray != null)
			{
				for(int i=0; i< palletsArray.Length; i++)
				{				
					// Undoes the inset convention to get the row's real rectangle; the touch point
					// is shifted by the scroll offset instead of moving the rectangle.
					Rect touchArea = new Rect(palletsArray[i].guiTexture.pixelInset.x - (Screen.width/2f), palletsArray[i].guiTexture.pixelInset.y - (Screen.height/2f), palletsArray[i].guiTexture.pixelInset.width + Screen.width, palletsArray[i].guiTexture.pixelInset.height + Screen.height);
					
					if(touchArea.Contains(new Vector2(rawMousePoint.x, rawMousePoint.y - parentPositionInPixels.y) ))
					{
						float posChangex, posChangey;
						float getCurrentWidth = palletsArray[i].guiTexture.pixelInset.width + Screen.width;
						// Example: a 290 px wide row at 0.95 becomes 275.5 px wide and moves right
						// by 7.25 px, staying centered; the stored width again subtracts the
						// screen width.
						posChangex = (getCurrentWidth * (1-buttonPressFraction))/2;
						getCurrentWidth = getCurrentWidth*buttonPressFraction - Screen.width;
						
						float getCurrentHeight = palletsArray[i].guiTexture.pixelInset.height + Screen.height;
						posChangey = (getCurrentHeight * (1-buttonPressFraction))/2;
						getCurrentHeight = getCurrentHeight * buttonPressFraction - Screen.height;
						
						palletsArray[i].guiTexture.pixelInset = new Rect(palletsArray[i].guiTexture.pixelInset.x + posChangex, palletsArray[i].guiTexture.pixelInset.y + posChangey, getCurrentWidth, getCurrentHeight);
				
						// Photo, label and medal are recomputed from the shrunk size using the
						// ratios from creation.
						float photoWidth = (getCurrentHeight + Screen.height) * 0.72f;		
						float newPhotoGapX = 5.5f/100 * (getCurrentWidth + Screen.width);
						float newPhotoGapY = 14.5f/100 * (getCurrentHeight + Screen.height);
						palletsArray[i].transform.GetChild(0).guiTexture.pixelInset = new Rect(palletsArray[i].guiTexture.pixelInset.x + newPhotoGapX, palletsArray[i].guiTexture.pixelInset.y + newPhotoGapY, photoWidth - Screen.width,photoWidth - Screen.height);
				
						palletsArray[i].transform.GetChild(1).guiText.fontSize = (int)(labelSize *buttonPressFraction);
						
						if(palletsArray[i].transform.childCount > 2)
							palletsArray[i].transform.GetChild(2).guiTexture.pixelInset = new Rect(palletsArray[i].guiTexture.pixelInset.x + (getCurrentWidth + Screen.width) *85 /100 , palletsArray[i].guiTexture.pixelInset.y + (getCurrentHeight + Screen.height)*35/100, (photoWidth*60/100) - Screen.width, ((photoWidth*60/100)*1.16f) - Screen.height);
					}
				}					
			}		
			
			// Stopping tweens hands the list to the finger and cancels any snap-back in progress.
			iTween.Stop(parent);			
			isTouched = 1;
			isMoved = 0;

			prevPoint = rawMousePoint;
		}
	}
	
	void OnMouseDrag()
	{
		if(isInitialized > 0)
		{			
			Vector2 rawMousePoint =  new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			
			// Finger travel since the last event, scaled by deltaTime*60 so it reads as pixels per
			// 60 fps frame; at 60 fps a 12 px move gives 12.
			speed = (prevPoint.y - rawMousePoint.y)*Time.deltaTime*60;
			
			// Outside the bounds the list follows at a quarter of the finger's speed, giving a
			// rubber-band drag.
			if(parent.transform.position.y < upperEnd)
				speed /= 4;
			if(parent.transform.position.y > lowerEnd)
				speed /= 4;
		
			
			parent.transform.position = new Vector3(parent.transform.position.x,parent.transform.position.y - speed/Screen.height,parent.transform.position.z);
			
			// Any real movement marks the gesture as a scroll, so the release will not count as a
			// tap. Every row, including the pressed one, is restored to full size from its
			// original layout.
			if(palletsArray != null && speed != 0)
			{
				isMoved = 1;
				for(int i=0; i< palletsArray.Length; i++)
				{				
					Rect touchArea = new Rect(palletsArray[i].guiTexture.pixelInset.x - (Screen.width/2f), palletsArray[i].guiTexture.pixelInset.y - (Screen.height/2f), palletsArray[i].guiTexture.pixelInset.width + Screen.width, palletsArray[i].guiTexture.pixelInset.height + Screen.height);
					
					if(touchArea.Contains(new Vector2(rawMousePoint.x, rawMousePoint.y - parentPositionInPixels.y) ))
					{
						Vector2 pos = new Vector2(palletGap,background.guiTexture.pixelInset.height-((palletHeight+palletGap)*(i + 1)));
						
						palletsArray[i].guiTexture.pixelInset = new Rect((Screen.width/2f)+pos.x,(Screen.height/2f)+pos.y,palletWidth- Screen.width,palletHeight- Screen.height);
				
						palletsArray[i].transform.GetChild(0).guiTexture.pixelInset = new Rect((Screen.width/2f)+pos.x + photoGapX,(Screen.height/2f)+pos.y + photoGapY, photoSide- Screen.width,photoSide- Screen.height);
				
						palletsArray[i].transform.GetChild(1).guiText.fontSize = labelSize;
						
						if(palletsArray[i].transform.childCount > 2)
							palletsArray[i].transform.GetChild(2).guiTexture.pixelInset = new Rect((Screen.width/2f)+pos.x + palletWidth *85 /100 , (Screen.height/2f) + pos.y + palletHeight*35/100, (photoSide*60/100) - Screen.width, ((photoSide*60/100)*1.16f) - Screen.height);
					}
					else
					{
						Vector2 pos = new Vector2(palletGap,background.guiTexture.pixelInset.height-((palletHeight+palletGap)*(i + 1)));
						
						palletsArray[i].guiTexture.pixelInset = new Rect((Screen.width/2f)+pos.x,(Screen.height/2f)+pos.y,palletWidth- Screen.width,palletHeight- Screen.height);
				
						palletsArray[i].transform.GetChild(0).guiTexture.pixelInset = new Rect((Screen.width/2f)+pos.x + photoGapX,(Screen.height/2f)+pos.y + photoGapY, photoSide- Screen.width,photoSide- Screen.height);
				
						palletsArray[i].transform.GetChild(1).guiText.fontSize = labelSize;
						
						if(palletsArray[i].transform.childCount > 2)
							palletsArray[i].transform.GetChild(2).guiTexture.pixelInset = new Rect((Screen.width/2f)+pos.x + palletWidth *85 /100 , (Screen.height/2f) + pos.y + palletHeight*35/100, (photoSide*60/100) - Screen.width, ((photoSide*60/100)*1.16f) - Screen.height);
					}						
				}	//end of FOR					
			}
			
			// Updated on every drag event, so speed measures motion per event.
			prevPoint = rawMousePoint;
		}		
	}
	
	
	/// <summary>
	/// Ends the press by restoring every row to full size; if the gesture never moved, it then acts
	/// on the row under the finger.
	/// </summary>
	void OnMouseUp()
	{	
		if(isInitialized > 0)
		{
			Vector2 rawMousePoint =  new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			
			if(palletsArray != null)
			{
				for(int i=0; i< palletsArray.Length; i++)
				{				
					Rect touchArea = new Rect(palletsArray[i].guiTexture.pixelInset.x - (Screen.width/2f), palletsArray[i].guiTexture.pixelInset.y - (Screen.height/2f), palletsArray[i].guiTexture.pixelInset.width + Screen.width, palletsArray[i].guiTexture.pixelInset.height + Screen.height);
					
					if(touchArea.Contains(new Vector2(rawMousePoint.x, rawMousePoint.y - parentPositionInPixels.y) ))
					{
						Vector2 pos = new Vector2(palletGap,background.guiTexture.pixelInset.height-((palletHeight+palletGap)*(i + 1)));
						
						palletsArray[i].guiTexture.pixelInset = new Rect((Screen.width/2f)+pos.x,(Screen.height/2f)+pos.y,palletWidth- Screen.width,palletHeight- Screen.height);
				
						palletsArray[i].transform.GetChild(0).guiTexture.pixelInset = new Rect((Screen.width/2f)+pos.x + photoGapX,(Screen.height/2f)+pos.y + photoGapY, photoSide- Screen.width,photoSide- Screen.height);
						
						palletsArray[i].transform.GetChild(1).guiText.fontSize = labelSize;
						
						if(palletsArray[i].transform.childCount > 2)
							palletsArray[i].transform.GetChild(2).guiTexture.pixelInset = new Rect((Screen.width/2f)+pos.x + palletWidth *85 /100 , (Screen.height/2f) + pos.y + palletHeight*35/100, (photoSide*60/100) - Screen.width, ((photoSide*60/100)*1.16f) - Screen.height);

						if(isMoved == 0)
						{	
							// Without a login, any tap, including one on the CONNECT row, only
							// raises a login request for FacebookInterface to handle.
							if(!FacebookInterface.isLoggedIn)
								FacebookInterface.loginRequest = true;
							
							if(FacebookInterface.isLoggedIn)
							{
								// Score rows come first in palletsArray, so an index within the
								// score count means a scored row.
								if(i+1 <= LocalFacebookManager.scores.Count)
								{
									//Challenge
									if(string.Equals(friendIds[i], FB.UserId))
									{
										FacebookInterface.friendInviteRequest = true;
									}
									else
									{
		                                string title = "Air Attack Squadron Challenge!";
		                                string message = "I have scored " + PlayerPrefs.GetInt("playerScore") + " in Air Attack Squadron. Can you beat it?";
		                                
		                                string to = friendIds[i];
		                                // The request data is a small JSON object such as
		                                // {"challenge_score":1500}, built from the stored player
		                                // score.
		                                string data = "{\"challenge_score\"" + ":" + PlayerPrefs.GetInt("playerScore") + "}";
		
		                                if (to == string.Empty)
		                                {
		                                    throw new ArgumentException("\"To Comma Ids\" must be specificed", "to");
		                                }
		
		                                // Splitting the single id on commas yields a one-element
		                                // recipient list; the result arrives in
		                                // appRequestCallback.
		                                FB.AppRequest(
		                                    message,
		                                    to.Split(','),
		                                    null,
		                                    null,
		                                    null,
		                                    data,
		                                    title,
		                                    appRequestCallback
		                                );
									}
									
									print("Challenge: " + friendIds[i]);
								}
								else
								{
									// Friends without a score get a plain invite with empty data.
									string title = "Play Air Attack Squadron with me!";
		                                string message = "Air Attack Squadron is smashing! Check it out.";
		                                
		                                string to = friendIds[i];
		
		                                if (to == string.Empty)
		                                {
		                                    throw new ArgumentException("\"To Comma Ids\" must be specificed", "to");
		                                }
		
		                                FB.AppRequest(
		                                    message,
		                                    to.Split(','),
		                                    null,
		                                    null,
		                                    null,
		                                    string.Empty,
		                                    title,
		                                    appRequestCallback
		                                );
		                                
		                                print("Invite: " + friendIds[i]);
								}
							}
						}
					}
					else 
					{
						Vector2 pos = new Vector2(palletGap,background.guiTexture.pixelInset.height-((palletHeight+palletGap)*(i + 1)));
						
						palletsArray[i].guiTexture.pixelInset = new Rect((Screen.width/2f)+pos.x,(Screen.height/2f)+pos.y,palletWidth- Screen.width,palletHeight- Screen.height);
				
						palletsArray[i].transform.GetChild(0).guiTexture.pixelInset = new Rect((Screen.width/2f)+pos.x + photoGapX,(Screen.height/2f)+pos.y + photoGapY, photoSide- Screen.width,photoSide- Screen.height);
						
						palletsArray[i].transform.GetChild(1).guiText.fontSize = labelSize;
						
						if(palletsArray[i].transform.childCount > 2)
							palletsArray[i].transform.GetChild(2).guiTexture.pixelInset = new Rect((Screen.width/2f)+pos.x + palletWidth *85 /100 , (Screen.height/2f) + pos.y + palletHeight*35/100, (photoSide*60/100) - Screen.width, ((photoSide*60/100)*1.16f) - Screen.height);
						
					}
				}	//end of FOR				
			
				
			}	//end of IF
			
			// Releasing hands the list to Update's momentum, starting from the last drag speed.
			isTouched = 0;
		}		
	}
	
	void OnMouseExit()
	{
	}
	
	/// <summary>
	/// Logs the outcome of an app request. The response text is parsed as JSON: a 'cancelled' key
	/// means the dialog was dismissed, a 'request' key means it was sent, and anything else,
	/// including text that is not a JSON object, is ignored.
	/// </summary>
	private void appRequestCallback(FBResult result)
	{
	    Util.Log("appRequestCallback");
	    if (result != null)
	    {
	        var responseObject = Json.Deserialize(result.Text) as Dictionary<string, object>;
	        if (responseObject == null)
	            return;
	        object obj = 0;
	        if (responseObject.TryGetValue("cancelled", out obj))
	        {
	            Util.Log("Request cancelled");
	        }
	        else if (responseObject.TryGetValue("request", out obj))
	        {
	            Util.Log("Request sent");
	        }
	    }
	}
}
