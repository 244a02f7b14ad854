/*
 * Hides the pause alert and its black background at start, then shows or hides them on each click
 * through the shared GamePlay.isPaused flag (0 running, 1 paused). At start the alert's placed
 * position and scale are saved, the alert is moved to x -1000, and it is deactivated half a second
 * later.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public partial class ButtonResponsePause : ButtonListener {

	public Transform pauseAlert;
	public Vector3 pauseAlertPosition;
	public Transform blackBg;
	
	private Vector3 alertScale;
	private RectTransform rt;

	// Use this for initialization
	public override void OnStart () {	
		blackBg.active = false;
		pauseAlertPosition = pauseAlert.position;
		pauseAlert.position = new Vector3(-1000, 0, 0);
		rt = (RectTransform)transform;
		alertScale = pauseAlert.localScale;	
		StartCoroutine(disablePause());
	}
		
	public IEnumerator disablePause(){
		yield return new WaitForSeconds(0.5f);
		pauseAlert.active = false;
	}
	
	public override void OnButtonClicked () {

		// Clicks do nothing while this object is inactive or GamePlay.gameOver is nonzero.
		if(!transform.active || GamePlay.gameOver != 0) return;

		if(GamePlay.isPaused == 0){
			pauseAlert.active = true;
			blackBg.active = true;
			pauseAlert.position = pauseAlertPosition;
			// Zero scale makes the tween grow the alert from nothing to the scale saved at start.
			pauseAlert.localScale = new Vector3(0, 0 , 0);
			iTween.Stop(pauseAlert.gameObject);
			iTween.ScaleTo(pauseAlert.gameObject, iTween.Hash ("scale",alertScale, "time", 0.65f, "easetype" , iTween.EaseType.easeOutBack)); 		 
			JCBridge.LaunchAdInterstitial();
			GamePlay.isPaused = 1;			
		}
		else{
			pauseAlert.active = false;
			blackBg.active = false;
			pauseAlert.localScale = new Vector3(0, 0 , 0);
			GamePlay.isPaused = 0;					
		}		
	}
}
