/*
 * Runs a shop button that spends in-game cash on upgrades or planes, or starts an in-app purchase.
 * Buttons below 13 raise a per-button power level stored in PlayerPrefs up to 5; buttons 13, 14
 * and 15 raise the displayed plane's strength, fuel and handling in steps of 5; button 16 buys the
 * displayed plane. Cash and progress are kept in PlayerPrefs and copied into static fields of
 * Monitor and PlaneSelection, and the shared bar and price updaters are then refreshed. When cash
 * is short, the shortfall and the current scene are stored and the InAppAlert scene is loaded.
 * Each frame the button shows or hides itself by plane ownership, locks while a purchase is
 * pending, and applies any in-app result from JCBridge.
 */
using UnityEngine;

[System.Serializable]
public class ButtonResponderBuyButton  : ButtonListener {
	/// <summary>
	/// Sets the button's role: below 13 it is a power-level bar, 13 to 15 are stat bars for the
	/// displayed plane, and 16 buys that plane.
	/// </summary>
	public int buttonNumber = 0;
	public Transform coinIcon;
	
	/// <summary>
	/// Position saved in OnStart; OnUpdate moves the button back here when it is shown and to
	/// (-1000,-1000) when it is hidden.
	/// </summary>
	private Vector3 actualPosition;
	/// <summary>
	/// True while this button is disabled by a pending purchase, so that only buttons this code
	/// turned off are turned back on.
	/// </summary>
	private bool prevStatus = false;
		
	public override void OnStart () {
	
		actualPosition = transform.position;
		
		// Check whether the bar is full, if it is,        
		// disable button
		checkWhetherFull();
		
		// The buy button starts off screen; OnUpdate brings it back in the first frame that the
		// displayed plane is unowned.
		if (buttonNumber == 16)
			transform.position = new Vector3 (-1000,-1000,0);
	}

	public override void OnButtonClicked () {
		respondToButtonClick ();
	}
	
	public override void OnUpdate () {
		
		// Check whether the bar is full, if it is,        
		// disable button
		if (buttonNumber >= 13 && buttonNumber <= 15) {
			// Checked every frame because the displayed plane and its stats can change while the
			// shop is open.
			checkWhetherFull();
			// Stat bars are shown only for an owned plane (status 1), and the buy button only for
			// an unowned one (status 0).
			if (PlaneSelection.planeStatus == 1)
				transform.position = actualPosition;
			else 
				transform.position = new Vector3 (-1000,-1000,0);
		}
		
		
		if (buttonNumber == 16)
		if (PlaneSelection.planeStatus == 0)
			transform.position = actualPosition;
		else 
			transform.position = new Vector3 (-1000,-1000,0);
	
		
		// Once Monitor.isPurchasing is back to 0, re-enable the buttons that the block below
		// disabled when the purchase began.
		if (Monitor.isPurchasing == 0 && prevStatus) {
			isEnabled = true;
			prevStatus = false;
		}
			
		if (Monitor.isPurchasing == 1 && isEnabled) {
			prevStatus = true;
			isEnabled = false;
		}
		
		// Results 11 and 12 answer the requests sent for planes 5 and 6, and -1 means a failed
		// purchase; setting isPurchasing to 2 passes the message to Monitor. Clearing the response
		// afterwards means it is handled once, by the first of these buttons to update.
		if ( JCBridge.inAppResponse!=0)
        {
  		   int signal =JCBridge.inAppResponse;
		   if (signal == 11)
		   {
		    	  PlayerPrefs.SetInt ("planeStatus"+5,1);
		    	  Monitor.responseHeading = "Purchase Successful!";
		    	  Monitor.responseDescription = "Plane Puchased.";
		    	  Monitor.isPurchasing = 2;
		   }
		   
		   else if (signal == 12)
		   {
		    	  Monitor.responseHeading = "Purchase Successful!";
		    	  Monitor.responseDescription = "Plane Puchased.";
		    	  Monitor.isPurchasing = 2;
		   	 	  PlayerPrefs.SetInt ("planeStatus"+6,1);
		   }
		   
		   else if (signal == -1)
		   {
		    	  Monitor.responseHeading = "Purchase Unsuccessful!";
		    	  Monitor.responseDescription = "No money was removed\nfrom Your Account.";
		    	  Monitor.isPurchasing = 2;
		   	 	  
		   }
		    JCBridge.inAppResponse = 0;
        }
	}

	
	public void respondToButtonClick () {		
		
		// Cash before the click; at the end, whatever was spent is added to coinsSpent, so a click
		// that buys nothing or is redirected adds 0.
		int initialCost = PlayerPrefs.GetInt ("availableCash");
		
		if (buttonNumber < 13) {
			// The price of the next level is upgradePrice at the current level + 1; for example,
			// at level 2 the cost is upgradePrice[3].
			if (PlayerPrefs.GetInt("availableCash",0) >= Monitor.upgradePrice [PlayerPrefs.GetInt ("powerLevel_" + buttonNumber) + 1]) {  // Upgradation Price
				// Level 5 is the cap, and checkWhetherFull disables the button when it is reached.
				if (PlayerPrefs.GetInt ("powerLevel_" + buttonNumber) < 5) {
					PlayerPrefs.SetInt ("availableCash", PlayerPrefs.GetInt ("availableCash") - Monitor.upgradePrice [PlayerPrefs.GetInt ("powerLevel_" + buttonNumber) + 1]);
					Monitor.availableCash = PlayerPrefs.GetInt("availableCash",0);
					PlayerPrefs.SetInt ("powerLevel_" + buttonNumber, PlayerPrefs.GetInt ("powerLevel_" + buttonNumber) + 1);
					
					checkWhetherFull();
										
					AkSound.@delegate.playCashSound();
					AkBarUpdater.@delegate.updateAll ();
					AkPriceUpdater.@delegate.updateAll ();
				}
			} else {
				// Stores the shortfall and the scene to return to before the in-app alert scene is
				// loaded.
				Monitor.requiredCash = Monitor.upgradePrice[PlayerPrefs.GetInt ("powerLevel_" + buttonNumber)+1] - PlayerPrefs.GetInt("availableCash",0);
				Monitor.prevLevelInApp = Application.loadedLevelName;
				Application.LoadLevel ("InAppAlert");
			}
		}
		
		// SPEED
		if (buttonNumber == 13) {
			// The cost grows with how far the stat is above the plane's base value: 10 above gives
			// (10/5+1)*500 = 1500, and at the base value it is 500. Fuel and handling use the same
			// formula.
			if (PlayerPrefs.GetInt("availableCash",0) >= ((PlaneSelection.currentStrength - PlaneSelection.strengthPercent[PlaneSelection.currentDisplayPlane])/5+1)*500) {
				if (PlayerPrefs.GetInt ("strengthPercent"+PlaneSelection.currentDisplayPlane) < PlaneSelection.strengthMaximum [PlaneSelection.currentDisplayPlane]) {  // Checking whether total strength has reached
					PlayerPrefs.SetInt ("availableCash", (int)(PlayerPrefs.GetInt ("availableCash") - ((PlaneSelection.currentStrength - PlaneSelection.strengthPercent[PlaneSelection.currentDisplayPlane])/5+1)*500)); // Upgradation Price
					Monitor.availableCash = PlayerPrefs.GetInt("availableCash",0);		
						
					// Each purchase adds 5, and the stored value is copied back into
					// PlaneSelection so the next price and the full check both see it.
					PlayerPrefs.SetInt ("strengthPercent"+PlaneSelection.currentDisplayPlane, PlayerPrefs.GetInt ("strengthPercent"+PlaneSelection.currentDisplayPlane) + 5);
					PlaneSelection.currentStrength = PlayerPrefs.GetInt("strengthPercent"+PlaneSelection.currentDisplayPlane);
						
					AkSound.@delegate.playCashSound();
					checkWhetherFull();
					
					AkBarUpdater.@delegate.updateAll ();
					AkPriceUpdater.@delegate.updateAll ();
				}
			} else {
				Monitor.requiredCash = (int)(((PlaneSelection.currentStrength - PlaneSelection.strengthPercent[PlaneSelection.currentDisplayPlane])/5+1)*500 - PlayerPrefs.GetInt("availableCash",0));										// Upgradation Price
				Monitor.prevLevelInApp = Application.loadedLevelName;
				Application.LoadLevel ("InAppAlert");
			}
		} 
		
		// FUEL
		if (buttonNumber == 14) {
			if (PlayerPrefs.GetInt("availableCash",0) >= ((PlaneSelection.currentFuel - PlaneSelection.fuelPercent[PlaneSelection.currentDisplayPlane])/5+1)*500) {
				if (PlayerPrefs.GetInt ("fuelPercent"+PlaneSelection.currentDisplayPlane) < PlaneSelection.fuelMaximum [PlaneSelection.currentDisplayPlane]) {  // Checking whether total power level has reached
					PlayerPrefs.SetInt ("availableCash", (int)(PlayerPrefs.GetInt ("availableCash") - ((PlaneSelection.currentFuel - PlaneSelection.fuelPercent[PlaneSelection.currentDisplayPlane])/5+1)*500)); // Upgradation Price
					Monitor.availableCash = PlayerPrefs.GetInt("availableCash",0);												
					
					PlayerPrefs.SetInt ("fuelPercent"+PlaneSelection.currentDisplayPlane, PlayerPrefs.GetInt ("fuelPercent"+PlaneSelection.currentDisplayPlane) + 5);
					PlaneSelection.currentFuel = PlayerPrefs.GetInt("fuelPercent"+PlaneSelection.currentDisplayPlane);
					
					AkSound.@delegate.playCashSound();
					checkWhetherFull();
					
					AkBarUpdater.@delegate.updateAll ();
					AkPriceUpdater.@delegate.updateAll ();
				}
			} else {
				Monitor.requiredCash = (int)(((PlaneSelection.currentFuel - PlaneSelection.fuelPercent[PlaneSelection.currentDisplayPlane])/5+1)*500 - PlayerPrefs.GetInt("availableCash",0));										// Upgradation Price
				Monitor.prevLevelInApp = Application.loadedLevelName;
				Application.LoadLevel ("InAppAlert");
			}
		} 
		
		// HANDLING
		if (buttonNumber == 15) {
			if (PlayerPrefs.GetInt("availableCash",0) >= ((PlaneSelection.currentHandling - PlaneSelection.handlingPercent[PlaneSelection.currentDisplayPlane])/5+1)*500) {
				if (PlayerPrefs.GetInt ("handlingPercent"+PlaneSelection.currentDisplayPlane) < PlaneSelection.handlingMaximum [PlaneSelection.currentDisplayPlane]) {  // Checking whether total power level has reached
					PlayerPrefs.SetInt ("availableCash", (int)(PlayerPrefs.GetInt ("availableCash") - ((PlaneSelection.currentHandling - PlaneSelection.handlingPercent[PlaneSelection.currentDisplayPlane])/5+1)*500)); // Upgradation Price
					Monitor.availableCash = PlayerPrefs.GetInt("availableCash",0);												
					
					PlayerPrefs.SetInt ("handlingPercent"+PlaneSelection.currentDisplayPlane, PlayerPrefs.GetInt ("handlingPercent"+PlaneSelection.currentDisplayPlane) + 5);
					PlaneSelection.currentHandling = PlayerPrefs.GetInt("handlingPercent"+PlaneSelection.currentDisplayPlane);
					
					AkSound.@delegate.playCashSound();
					checkWhetherFull();
					
					AkBarUpdater.@delegate.updateAll ();
					AkPriceUpdater.@delegate.updateAll ();
				}
			} else {
				Monitor.requiredCash = (int)(((PlaneSelection.currentHandling - PlaneSelection.handlingPercent[PlaneSelection.currentDisplayPlane])/5+1)*500 - PlayerPrefs.GetInt("availableCash",0));										// Upgradation Price
				Monitor.prevLevelInApp = Application.loadedLevelName;
				Application.LoadLevel ("InAppAlert");
			}
		}
 
		// BUY PLANE
        if (buttonNumber == 16) { 
        	
        	// For facebook login button
        	if (Monitor.planesPrice[PlaneSelection.currentDisplayPlane] == -1) {
				FacebookInterface.loginRequest = true;
				
			// New Planes purchased through in app	
			} else if (Monitor.planesPrice[PlaneSelection.currentDisplayPlane] < 10) {
				// Marks the purchase as pending, so OnUpdate disables the enabled buttons of this
				// type until the result arrives.
				Monitor.isPurchasing = 1;
				if (PlaneSelection.currentDisplayPlane == 5)
					JCBridge.inAppRequest = 11;
				if (PlaneSelection.currentDisplayPlane == 6)
		         	JCBridge.inAppRequest = 12;
	        
	        // Planes via Game Currency
			} else if (PlayerPrefs.GetInt("availableCash",0) >= Monitor.planesPrice[PlaneSelection.currentDisplayPlane]) {
				PlayerPrefs.SetInt ("availableCash", (int)(PlayerPrefs.GetInt ("availableCash") - Monitor.planesPrice[PlaneSelection.currentDisplayPlane]));
				Monitor.availableCash = PlayerPrefs.GetInt("availableCash",0);												
					
				// Sets ownership; copying it into PlaneSelection.planeStatus lets OnUpdate swap
				// the buy button for the stat bars.
				PlayerPrefs.SetInt ("planeStatus"+PlaneSelection.currentDisplayPlane, 1);
				PlaneSelection.planeStatus = PlayerPrefs.GetInt("planeStatus"+PlaneSelection.currentDisplayPlane);
				AkSound.@delegate.playCashSound();
				AkPriceUpdater.@delegate.updateAll ();
				
			// Not have sufficient money to buy planes
			} else {
				Monitor.requiredCash = (int)(Monitor.planesPrice[PlaneSelection.currentDisplayPlane] - PlayerPrefs.GetInt("availableCash",0));										// Upgradation Price
				Monitor.prevLevelInApp = Application.loadedLevelName;
				Application.LoadLevel ("InAppAlert");
			}
		} 
	
		PlayerPrefs.SetInt ("coinsSpent", PlayerPrefs.GetInt ("coinsSpent") + (initialCost - PlayerPrefs.GetInt ("availableCash")));
		AkSound.@delegate.playButtonSound();
	}
	
	public void checkWhetherFull () {
		// For Bars 1, 2 or 3
		if (buttonNumber < 13 && PlayerPrefs.GetInt ("powerLevel_"+buttonNumber) == 5) {
			disable();
		}
		
		int planePresent = 1;
		if (PlaneSelection.currentDisplayPlane != 0)
			planePresent = PlaneSelection.currentDisplayPlane;
		else
			planePresent = PlayerPrefs.GetInt ("selectedPlane", 1);
		
		planePresent = PlaneSelection.currentDisplayPlane;
		// For Bar 4
		if (buttonNumber == 13) {
			// A stat of 0 never counts as full; otherwise the bar is disabled exactly when the
			// current stat equals the plane's maximum, and enabled in every other case.
			if (PlaneSelection.currentStrength != 0 && PlaneSelection.currentStrength == PlaneSelection.strengthMaximum [planePresent]){
				disable();
			}
			else
				enable();
		}
		// For Bar 5
		if (buttonNumber == 14) {
			if (PlaneSelection.currentStrength != 0 && PlaneSelection.currentFuel == PlaneSelection.fuelMaximum [planePresent]){
				disable();
			}
			else
				enable();
		}
		// For Bar 6
		if (buttonNumber == 15) {
			if (PlaneSelection.currentStrength != 0 && PlaneSelection.currentHandling == PlaneSelection.handlingMaximum [planePresent]){
				disable();
			}
			else
				enable();
		}
	}
	
	/// <summary>
	/// Greys the button, stops its press scaling and hides the coin icon; enable restores the gold
	/// colour and the icon.
	/// </summary>
	public void disable () {
		isEnabled = false;
        scaleOnHold = false;
        normalColor = new Color (0.8039216f,0.8039216f,0.8039216f);
	    rawImageComponent.color = new Color (0.8039216f,0.8039216f,0.8039216f);
	    
	    
	    if (coinIcon != null) {
			coinIcon.active = false;
		}
	}
	public void enable () {
		isEnabled = true;
        scaleOnHold = true;
        normalColor = new Color (1f,0.8823529f,0.5019608f);
	    rawImageComponent.color = normalColor;
	    
	    if (coinIcon != null) {
			coinIcon.active = true;
		}
	}
}
