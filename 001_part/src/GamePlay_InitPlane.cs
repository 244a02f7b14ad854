/*
 * Activates the plane picked by the saved selectedPlane number and gives the player shadow that
 * plane's texture.
 */
using System;
using UnityEngine;

[Serializable]
public class GamePlay_InitPlane : MonoBehaviour
{
	public Transform[] planesArray;
	public Material playerShadowMaterial;
	public Texture[] playerShadowTextures;
	
	public virtual void Start()
	{
		var plane = PlayerPrefs.GetInt("selectedPlane");
		planesArray[plane - 1].active = true;
		playerShadowMaterial.mainTexture = playerShadowTextures[plane - 1];
	}
}
