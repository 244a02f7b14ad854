/*
 * Rocks the object about its z axis without end: each cycle snaps it to a tilt of jerkDx degrees,
 * flips the sign for the next cycle, and eases back to upright with an elastic tween.
 */
using UnityEngine;

/// <summary>
/// Rotation jerk.
/// </summary>
[System.Serializable]
public class RotationJerk : MonoBehaviour {

	private Quaternion originalRotation;
	public int jerkDx;

	// Use this for initialization
	public virtual void  Start (){
		originalRotation = transform.rotation;
		// A zero value falls back to 15, so tilts alternate between 15 and -15.
		if (jerkDx == 0)
			jerkDx = 15;
		jerk ();
	}

	/// <summary>
	/// Jerk this instance.
	/// </summary>
	public virtual void  jerk (){
		transform.rotation = Quaternion.Euler (0.0f, 0.0f, jerkDx);
		jerkDx *= -1;
		
		iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3 (0.0f, 0.0f, 0.0f), "time", 1.0f, "easetype", iTween.EaseType.easeOutElastic));
		// This zero-time scale tween changes nothing and serves as a two-second timer whose
		// completion calls jerk again.
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", transform.localScale, "delay", 2, "time", 0, "oncomplete", "jerk", "oncompletetarget", gameObject));
	}
	
	public virtual void  scaleDown (){
	}
}
