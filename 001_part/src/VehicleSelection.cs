/*
 * Holds inspector-set scene references and two coroutines that ease a GUITexture's pixel inset or
 * a label's position toward a target, printing the elapsed time when they finish. The coroutines
 * step once per frame only when run with StartCoroutine; Start just prints the screen size.
 */
using System;

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class VehicleSelection : MonoBehaviour
{
	public AudioClip bgMusic;
	public Transform[] carPrefab;
	public Vehicle player;
    public Font font;
    public Transform labelPrefab;
    public GUITexture alert;
    public GUITexture btn1, btn2, btn3;

    private AudioSource backgroungMusic;	
    public virtual void Start()
    {
		print("Width: " + Screen.width + " Height: " + Screen.height);
    }
	private AKLabel speedLabel,scoreLabel,distanceLabel;
    public virtual void Update()
    {
    }
	
	public virtual IEnumerator SmoothMoveImage(GUITexture image, Vector2 endpos, float seconds){
		 float t= 0;
		 // Seconds is halved, then grows by orgSeconds/29.5 each frame, so t climbs ever more
		 // slowly; passing 2 gives 1, and one 0.02 s frame leaves t at 0.02 and seconds near
		 // 1.034.
		 seconds/=2f;
		 var orgSeconds = seconds;
 		 float diff = Time.time;
 		 Vector2 newpos;
 		 while (t<=1.0){
			 t+=Time.deltaTime/seconds;
			 
			 seconds += orgSeconds/(29.5f);
			 // Lerps from the current inset rather than the starting one, so each frame's step
			 // compounds toward endpos.
			 newpos = Vector2.Lerp(new Vector2(image.guiTexture.pixelInset.x,image.guiTexture.pixelInset.y), endpos,Mathf.SmoothStep(0f, 1f, t));
			 Rect inset = image.guiTexture.pixelInset;
			 inset.x=newpos.x;
			 image.guiTexture.pixelInset = inset;
			 inset = image.guiTexture.pixelInset;
			 inset.y=newpos.y;
			 image.guiTexture.pixelInset = inset;
			 yield return null;
		}
		print(Time.time - diff);
	}
	public virtual IEnumerator SmoothMoveText(AKLabel label, Vector2 endpos, float seconds){
		 float t= 0;
		 
		 seconds/=2f;
		 var orgSeconds = seconds;
 		 float diff = Time.time;
		 Vector2 newpos;
 		 while (t<=1.0){
			 t+=Time.deltaTime/seconds;
			 seconds += orgSeconds/(29.5f);
			 newpos = Vector2.Lerp(label.position, endpos,Mathf.SmoothStep(0f, 1f, t));
			 label.setPosition(newpos);
			 yield return null;
		}
		print(Time.time - diff);
	}
	
}
