using UnityEngine;

[System.Serializable]
public class ButtonResponderFacebook : ButtonListener {
	
	public Texture loginNormal;
	public Texture loginGlow;
	public Texture inviteNormal;
	public Texture inviteGlow;
	
	public override void OnStart () {
		// Keeps the plane that a login earned; a new player starts with 0.
		PlayerPrefs.SetInt ("planeStatus"+2, PlayerPrefs.GetInt ("planeStatus"+2));
	}

	public override void OnButtonClicked () {
		respondToButtonClick ();
	}
	
	public void respondToButtonClick() {
		// OnUpdate swaps buttonClicked between loginNormal and inviteNormal, so this texture tells
		// which mode the button is in.
		if (buttonClicked == loginNormal) {	
			FacebookInterface.loginRequest = true;
		} else if (buttonClicked == inviteNormal) {
			FacebookInterface.friendInviteRequest = true;
		}
	}
	
	public override void OnUpdate () {
		if (FacebookInterface.isInitialized) {
			// Logged In
			if (FacebookInterface.isLoggedIn) {
				// If not already changed to invite friends button
				if (buttonEnter != inviteGlow) {          
					// Set the purchased status as already obtained
					PlayerPrefs.SetInt ("planeStatus"+2,1);
					
					// buttonEnter doubles as the mode marker tested above, so the textures swap
					// once per login change rather than every frame.
					buttonEnter = inviteGlow;
					buttonDown = inviteGlow;
					buttonHold = inviteGlow;
					
					buttonClicked = inviteNormal;
					buttonUp = inviteNormal;
					buttonExit = inviteNormal;
					
					rawImageComponent.texture = buttonUp;
				}
			}
			// Logged Out
			if (FacebookInterface.isLoggedIn == false) {
				// See whether it is on invite button
				if (buttonEnter != loginGlow) {          
					buttonEnter = loginGlow;
					buttonDown = loginGlow;
					buttonHold = loginGlow;
					
					buttonClicked = loginNormal;
					buttonUp = loginNormal;
					buttonExit = loginNormal;
					
					rawImageComponent.texture = buttonUp;
				}
			}
			// Enable only if it is disabled previously
			if (isEnabled == false) {
				rawImageComponent.color = new Color (1f, 1f, 1f, 1f);
				isEnabled = true;
			}
		// Disable if FacebookInterface is not intialized
		} else if (isEnabled){
			// The isEnabled checks make the grey and the restore each happen once per change of
			// initialization.
			rawImageComponent.color = new Color (100/255f, 100/255f, 100/255f, 100/255f);
			isEnabled = false;
		}
		
	}
}
