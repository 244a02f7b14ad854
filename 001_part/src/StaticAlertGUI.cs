using UnityEngine;

/// <summary>
/// The garage's alert: shows the picture numbered by currentAlert (from 1).
/// </summary>
[System.Serializable]
public class StaticAlertGUI : MonoBehaviour
{
	public static int currentAlert;
	public Texture[] alertTextures;

	public virtual void Update()
	{
		if (currentAlert >= 1 && currentAlert <= alertTextures.Length)
			guiTexture.texture = alertTextures[currentAlert - 1];
	}
}
