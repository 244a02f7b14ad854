/*
 * Legacy GUITexture button kept hidden until FacebookInterface is initialized, then shown only
 * while logged in. A completed click restores its size and sets the static friendInviteRequest
 * flag.
 */
using UnityEngine;

public class FacebookInvite : MonoBehaviour
{
	private Rect originalPixelInset;
	
	void Awake ()
	{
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
				if (!guiTexture.enabled)
				{
					guiTexture.enabled = true;
				}
			}
			else
			{
				if (guiTexture.enabled)
				{
					guiTexture.enabled = false;	
				}
			}
		}
	}
	
	void OnMouseDown ()
	{
		// Shrinks to 90% about the centre by moving each edge in by 5%: inset (0, 0, 100, 50)
		// becomes (5, 2.5, 90, 45).
		guiTexture.pixelInset = new Rect(originalPixelInset.x + (originalPixelInset.width * 0.05f), originalPixelInset.y + (originalPixelInset.height * 0.05f), originalPixelInset.width * 0.9f, originalPixelInset.height * 0.9f);
	}

	void OnMouseUpAsButton ()
	{
		guiTexture.pixelInset = originalPixelInset;

		FacebookInterface.friendInviteRequest = true;
	}
	
	// A release off the button ends the press too.
	void OnMouseUp ()
	{
		guiTexture.pixelInset = originalPixelInset;
	}
}
