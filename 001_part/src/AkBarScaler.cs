/*
 * Runs a 3-second countdown bar. An off-screen helper object's scale is tweened from 1 to 0, and
 * Update copies that scale into the bar's width each frame. When the tween finishes, iTween calls
 * displayStats on the GamePlay delegate's object.
 */
using UnityEngine;
using UnityEngine.UI;

public class AkBarScaler : MonoBehaviour {

    RectTransform rectTransform;
    Vector3 ActualScale;
    Vector2 ActualPosition;
    Vector2 ActualSize;

    public float duration;
    GameObject tempObject;

    /// <summary>
    /// Set in Awake, so it refers to whichever instance woke last.
    /// </summary>
    public static AkBarScaler @delegate;

    void Awake()
    {
        @delegate = this;
        tempObject= new GameObject();
    }

	// Use this for initialization
	void Start () {
        rectTransform = (RectTransform)transform;
        ActualScale = rectTransform.localScale;
        ActualPosition = rectTransform.anchoredPosition;
        ActualSize = rectTransform.sizeDelta;
	}
	
	// Update is called once per frame
	void Update () {

        // The helper's x scale is the fraction of time left: with a start width of 200 and a scale
        // of 0.25, the bar is 50 wide.
        float barSize = ActualSize.x * tempObject.transform.localScale.x;
        rectTransform.sizeDelta = new Vector2(barSize, rectTransform.sizeDelta.y);
	}

    public void enableTimer()
    {
        tempObject.transform.localScale = new Vector3(1f,1f,1f);
        iTween.ScaleTo(tempObject, iTween.Hash("scale", new Vector3(0f,0f,0f), "time", 3, "easetype", iTween.EaseType.linear, "oncomplete", "displayStats", "oncompletetarget", GamePlay.@delegate.gameObject));
    }

    public void disableTimer()
    {
        // Resetting the scale to 1 before stopping the tween leaves the bar drawn full, not frozen
        // partway.
        tempObject.transform.localScale = new Vector3(1f,1f,1f);
        iTween.Stop(tempObject);
    }
}
