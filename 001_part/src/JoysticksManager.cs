using System;
using UnityEngine;

[Serializable]
public class JoysticksManager : MonoBehaviour {

	public  GUITexture[] TextureArray; 
	
	private  float wmult;
	private  float hmult;
	private Rect[] actualPixelInset;

	
	//PLAYER PREFERENCES
	private int controls;
	
		
	public virtual void Awake ()
	{
				
		// Factors against a 960x640 layout.
		wmult = Screen.width/960.0f;
		hmult = Screen.height/640.0f;
		
		actualPixelInset = new Rect[Math.Max(5, TextureArray.Length)];
		controls = PlayerPrefs.GetInt ("controls");
		
	
		
		for (var i = 0; i < TextureArray.Length; i++){
		
		//placement
		Rect inset = TextureArray[i].pixelInset;
		// The centre's height follows the height factor, so a wider screen keeps the controls
		// on it; all else uses the width factor, so shape is kept: at 1920 wide a 100x100 inset
		// becomes 200x200.
		inset.x *= wmult;
		inset.y = (inset.y + inset.height / 2) * hmult - inset.height * wmult / 2;
		inset.width *= wmult;
		inset.height *= wmult;
		TextureArray[i].pixelInset = inset;
	
	 	//mesure
		actualPixelInset[i] = TextureArray[i].pixelInset;		
		
			// controls 1 hides them for the scene; Update acts only for 2, so with 0 they stay
			// visible even after game over.
			if(controls == 1){			
			inset.width = 0;
			inset.height = 0;
			TextureArray[i].pixelInset = inset;
			}
		}
		
	}		
	
	public virtual void Update ()
	{

		for (var i = 0; i < TextureArray.Length; i++){
			
			if(controls == 2){
		 
		if(GamePlay.gameOver != 0){
			Rect hidden = TextureArray[i].pixelInset;
			hidden.width = 0;
			hidden.height = 0;
			TextureArray[i].pixelInset = hidden;
		}
		
				    if(GamePlay.gameOver == 0){
				        Rect shown = TextureArray[i].pixelInset;
				        shown.width = actualPixelInset[i].width;   
				        shown.height =  actualPixelInset[i].height;  			
				        TextureArray[i].pixelInset = shown;
				   }
			}
		 }
	}
}
