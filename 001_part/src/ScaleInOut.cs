/*
 * Pulses the object's scale without end: scaleDown tweens to half the scale recorded in Start,
 * scaleUp tweens back, and each names the other as its completion callback, for a 1.3-second
 * cycle.
 */
using UnityEngine;

[System.Serializable]
public class ScaleInOut : MonoBehaviour {

	private Vector3 originalScale;

	public virtual void  Start (){
		originalScale = transform.localScale;
		scaleDown (transform);
	}

	public virtual void  scaleUp ( Transform  tr ){
		iTween.ScaleTo (tr.gameObject, iTween.Hash ("scale", originalScale, "time", 0.65f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "scaleDown", "oncompletetarget", gameObject, "oncompleteparams", tr));
	}

	public virtual void  scaleDown ( Transform  tr ){
		iTween.ScaleTo (tr.gameObject, iTween.Hash ("scale", originalScale * 0.5f, "time", 0.65f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "scaleUp", "oncompletetarget", gameObject, "oncompleteparams", tr));
	}
}
