/*
 * Sets the target frame rate to 60 and counts Fire2 presses in the top-right corner region of the
 * screen; at 50 or more it sets availableGems to 5000.
 */
using System;
using UnityEngine;

[Serializable]
public class InAppCheat : MonoBehaviour
{
	private int tapCount;

	public virtual void Start()
	{
		Application.targetFrameRate = 60;
	}

	public virtual void Update()
	{
		if (Input.GetButtonDown("Fire2"))
		{
			if (Input.mousePosition.x > Screen.width * 0.75f)
			{
				if (Input.mousePosition.y > Screen.height * 0.75f)
				{
					print("double tap...");
					tapCount++;
					if (tapCount >= 50)
					{
						PlayerPrefs.SetInt("availableGems", 5000);
					}
				}
			}
		}
	}
}
