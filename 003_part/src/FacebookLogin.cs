/*
 * Legacy GUITexture login button, hidden from Awake on and shown only once FacebookInterface is
 * initialized and not logged in. A completed click restores its pressed-in inset and sets the
 * static loginRequest flag.
 */
using UnityEngine;

public class FacebookLogin : MonoBehaviour
{
	private Rect originalPixelInset;
	
	void Awake ()
	{
		guiTexture.enabled = false;
	}

	// Use this for initialization
	void Start ()
	{
		originalPixelInset = guiTexture.pixelInset;

		guiTexture.enabled = false;
	}
	
	void Update ()
	{
		if (FacebookInterface.isInitialized)
		{
			if (FacebookInterface.isLoggedIn)
			{
				if (guiTexture.enabled)
				{
					guiTexture.enabled = false;
				}
			}
			else
			{
				if (!guiTexture.enabled)
				{
					guiTexture.enabled = true;
				}
			}
		}
	}
	
	void OnMouseDown ()
	{
		// Same press shrink to 90%, centred: each edge moves in by 5% of the original size.
		guiTexture.pixelInset = new Rect(originalPixelInset.x + (originalPixelInset.width * 0.05f), originalPixelInset.y + (originalPixelInset.height * 0.05f), originalPixelInset.width * 0.9f, originalPixelInset.height * 0.9f);
	}

	void OnMouseUpAsButton ()
	{
		guiTexture.pixelInset = originalPixelInset;

		FacebookInterface.loginRequest = true;
	}
	
	// A release off the button ends the press too.
	void OnMouseUp ()
	{
		guiTexture.pixelInset = originalPixelInset;
	}
}
