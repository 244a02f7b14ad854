/*
 * Two-state setting button. buttonNumber picks the PlayerPrefs key (1 controls, 2 music, 3
 * effects); a stored 1 means on and a stored 2 means off. The off look comes from swapping the
 * image's texture with heldTexture, so every click swaps them again, flips isOn and saves the new
 * value.
 */
using UnityEngine;
using System;

[Serializable]
public class ButtonToggle : ButtonListener {
	
	public int buttonNumber;
	public bool isOn = true;
	Texture tempTexture;
	
	public override void OnStart ()
	{
		buttonEnter = null;
		buttonDown = null;
		buttonHold = null;
		buttonClicked = null;
		buttonUp = null;
		buttonExit = null;
		switch(buttonNumber){
			case 1:
				// Any other stored value, including 0 for a key never saved, reads as off.
				isOn = PlayerPrefs.GetInt("controls") == 1;
				break;
			case 2:
				isOn = PlayerPrefs.GetInt("music") == 1;
				break;			
			case 3:
				isOn = PlayerPrefs.GetInt("effects") == 1;
				break;				
		}
		
		// Starting off swaps once, so the first click swaps back to the on texture.
		if(!isOn){					
			tempTexture = rawImageComponent.texture;
			rawImageComponent.texture = heldTexture;
			heldTexture = tempTexture;			
		}
	}

	public override void OnButtonClicked()
	{
		respondToButtonClick();
	}	

	public void respondToButtonClick(){
		//swap textures.
		tempTexture = rawImageComponent.texture;
		rawImageComponent.texture = heldTexture;
		heldTexture = tempTexture;

		//toggle code goes here;
		isOn = !isOn;


		switch (buttonNumber) {
		case 1:

			if (isOn)
				PlayerPrefs.SetInt ("controls", 1);
			else
				PlayerPrefs.SetInt ("controls", 2);

			break;

		case 2:

			if (isOn) {
				PlayerPrefs.SetInt ("music", 1);
				AkSound.isMusicEnabled = 1;
			} else {
				PlayerPrefs.SetInt ("music", 2);
				AkSound.isMusicEnabled = 2;
			}

			break;

		case 3:

			if (isOn)
				PlayerPrefs.SetInt ("effects", 1);
			else
				PlayerPrefs.SetInt ("effects", 2);

			break;
		}			
	}
}
