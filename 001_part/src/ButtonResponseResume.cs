/*
 * Toggles the same GamePlay.isPaused flag as the pause button, with no game-over or active check
 * and no repositioning. When the game is running, it shows the alert and background and tweens the
 * alert in over 0.35 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonResponseResume : ButtonListener {

	public Transform pauseAlert;
	public Transform blackBg;

	private Vector3 alertScale;
	private RectTransform rt;

	public override void OnStart () {
		rt = (RectTransform)transform;
		alertScale = pauseAlert.localScale;		
	}
	
	public override void OnButtonClicked () {
		if(GamePlay.isPaused == 0){
			pauseAlert.active = true;
			blackBg.active = true;
			// Full width, zero height.
			pauseAlert.localScale = new Vector3(alertScale.x, 0, 0);
			iTween.Stop(pauseAlert.gameObject);	
			iTween.ScaleTo(pauseAlert.gameObject, iTween.Hash("scale", alertScale, "time", 0.35f, "easetype", iTween.EaseType.easeOutSine)); 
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
