/*
 * Wobbles the object endlessly with iTween: scaleOut and scaleIn each tween the scale and name the
 * other as the oncomplete callback, so they alternate.
 */
using System;
using UnityEngine;
[System.Serializable]
public class WobbleEffect : MonoBehaviour {

	public float dur;
	public float wobbleAmount;
	
    public virtual void Awake() {
		// Overrides any inspector value, so each half-swing lasts 0.5 s and every axis swings
		// between 0.01 and -0.01, flipping sign.
		dur = 0.5f;
		wobbleAmount = 0.01f;
    }
	
	public virtual void Start () {
		scaleOut();
	}
	
	public virtual void scaleIn () {
		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(wobbleAmount,-wobbleAmount,wobbleAmount),"time",dur,"easetype",iTween.EaseType.easeInOutSine,"oncomplete","scaleOut","oncompletetarget",gameObject));
	}
	public virtual void scaleOut () {
		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(-wobbleAmount,wobbleAmount,-wobbleAmount),"time",dur,"easetype",iTween.EaseType.easeInOutSine,"oncomplete","scaleIn","oncompletetarget",gameObject));
	}
}
