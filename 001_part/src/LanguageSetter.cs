/*
 * Language button drawn as a GUI texture. Start records its inset; pressing shrinks it by 5.5% of
 * its width and height about its centre, and releasing or leaving restores the recorded inset. A
 * release over it sets Language.targetLanguage to btnNumber. Update enables the border only while
 * the stored mylanguage value equals btnNumber.
 */
using System;
using UnityEngine;

[Serializable]
public class LanguageSetter : MonoBehaviour {
	
	public int btnNumber;
	private Texture2D normalTexture;
	public GUITexture border;
	float height,width;
	float ActualHeight, ActualWidth,ActualX,ActualY;
	float ConstantPercentage= 5.5F;
	
	public virtual void Awake ()
	{
		
		
	}
	
	public virtual void Start ()
	{		
		//normal Texture
		ActualHeight= guiTexture.pixelInset.height;
		ActualWidth= guiTexture.pixelInset.width;
		// For a 200 by 100 inset, the shrink is 11 by 5.5 pixels.
		height= guiTexture.pixelInset.height *ConstantPercentage /100;// 5.5%
		width= guiTexture.pixelInset.width * ConstantPercentage/100; //  5.5 %
		ActualX=guiTexture.pixelInset.x;
		ActualY= guiTexture.pixelInset.y;
		
		
	}
	
	public virtual void OnMouseEnter ()
	{
	}
	
	public virtual void Update ()
	{
		if(!border.enabled && PlayerPrefs.GetInt("mylanguage")==btnNumber)
			border.enabled=true;
		else if(border.enabled==true &&PlayerPrefs.GetInt("mylanguage")!=btnNumber)
			border.enabled=false;
	}
	
	public virtual void OnMouseExit ()
	{		
		Rect inset = guiTexture.pixelInset;
		inset.height	= ActualHeight;
		inset.width		= ActualWidth;
		inset.x			= ActualX;
		inset.y			= ActualY;			
		guiTexture.pixelInset = inset;
	}
	
	public virtual void OnMouseDown ()
	{
		Rect inset = guiTexture.pixelInset;
		inset.height	-=  height;
		inset.width		-= width;
		
		// Adding half the lost size keeps the centre: with x 100 and width 200, the pressed width
		// of 189 gives x 105.5.
		inset.x 		= ActualX+(ActualWidth- inset.width)/2;
		inset.y 		= ActualY+(ActualHeight-inset.height)/2;
		guiTexture.pixelInset = inset;
	
	}
	
	public virtual void OnMouseUpAsButton ()
	{
		Rect inset = guiTexture.pixelInset;
		inset.height	= ActualHeight;
		inset.width		= ActualWidth;
		inset.x			= ActualX;
		inset.y			= ActualY;			
		guiTexture.pixelInset = inset;
		Language.targetLanguage=btnNumber;
	}
}
