/*
 * Makes an object bob endlessly: moveUp and moveDown each tween the given transform 0.5 units over
 * 2 s and pass it to the other through oncompleteparams. The take methods send a transform to
 * fixed world positions with no callback.
 */
using UnityEngine;

[System.Serializable]
public class DisplayPlane1 : MonoBehaviour 
{
	Vector3 actualScale;
	void Start () 
	{
		actualScale = this.transform.localScale;
		
		moveUp(this.transform);
	}
	
	void Update () 
	{
		
		if (Input.GetButtonDown ("Fire1")) 
		{
		}
	}
	
	public void takeOutForward(Transform tr)
	{
		iTween.MoveTo(tr.gameObject, 
		iTween.Hash("position", new Vector3(12.22585f, -8.784887f , -8.328189f), 
		"time", 1,
		"easetype", iTween.EaseType.easeInBack
		));
		
	}
	
	public void takeOutBackward(Transform tr)
	{
		iTween.MoveTo(tr.gameObject, 
		iTween.Hash("position", new Vector3(-42.88765f, 36.21512f, 46.78535f), 
		"time", 2
		));
	}
	
	public void takeInFromLeft(Transform tr)
	{
		iTween.MoveTo(tr.gameObject, 
		iTween.Hash("position", new Vector3(-0.40922f, 0.715114f , 3.306891f), 
		"time", 1,
		"easetype", iTween.EaseType.easeOutSine
		));
	}
	
	public void takeInFromRight(Transform tr)
	{
		iTween.MoveTo(tr.gameObject, 
		iTween.Hash("position", new Vector3(0.5907799f, 0.7151141f , 3.306891f), 
		"time", 2
		));
	}
	
	/// <summary>
	/// The position is read at call time, so each step is relative to where the last one ended.
	/// </summary>
	public void moveUp(Transform tr)
	{
		iTween.MoveTo(tr.gameObject, 
		iTween.Hash("position", new Vector3(tr.position.x, tr.position.y + 0.5f, tr.position.z), 
		"time", 2,
		"easetype", iTween.EaseType.easeInOutSine,
		"oncomplete", "moveDown",
		"oncompletetarget", this.gameObject,
		"oncompleteparams", tr
		));
	}
	
	public void moveDown(Transform tr)
	{
		iTween.MoveTo(tr.gameObject, 
		iTween.Hash("position", new Vector3(tr.position.x, tr.position.y - 0.5f, tr.position.z), 
		"time", 2,
		"easetype", iTween.EaseType.easeInOutSine,
		"oncomplete", "moveUp",
		"oncompletetarget", this.gameObject,
		"oncompleteparams", tr
		));
	}
}
