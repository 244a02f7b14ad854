/*
 * Pulses the object around unit scale while rocking it about z and fading it: scaleIn and scaleOut
 * chain through the scale tween's oncomplete, and rotation and fade tweens of equal length run
 * alongside. dur and wobbleAmount come from the inspector.
 */
using System;
using UnityEngine;
[System.Serializable]
public class WobbleEffectReal : MonoBehaviour {

	public float dur;
	public float wobbleAmount;
	
    public virtual void Awake() {
    }
	
	public virtual void Start () {
		scaleOut();
	}
	
	public virtual void scaleIn () {
		// With wobbleAmount 0.1 this grows to 1.1 while turning to 15 degrees and fading out;
		// scaleOut then shrinks to 0.9, turns to -15 and fades back in.
		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(1 + wobbleAmount,1 + wobbleAmount,1 + wobbleAmount),"time",dur,"easetype",iTween.EaseType.easeInOutSine,"oncomplete","scaleOut","oncompletetarget",gameObject));
		iTween.RotateTo(gameObject,iTween.Hash("rotation",new Vector3(0,0,15),"time",dur,"easetype",iTween.EaseType.easeInOutSine));
		iTween.FadeTo(gameObject,iTween.Hash("alpha",0.0f,"time",dur));
	}
	public virtual void scaleOut () {
		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(1 - wobbleAmount,1 - wobbleAmount, 1 - wobbleAmount),"time",dur,"easetype",iTween.EaseType.easeInOutSine,"oncomplete","scaleIn","oncompletetarget",gameObject));
		iTween.RotateTo(gameObject,iTween.Hash("rotation",new Vector3(0,0,-15),"time",dur,"easetype",iTween.EaseType.easeInOutSine));
		iTween.FadeTo(gameObject,iTween.Hash("alpha",1,"time",dur,"easetype",iTween.EaseType.easeInOutSine));
	}
}
