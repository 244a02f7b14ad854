/*
 * Shows queued text messages one at a time in a panel that drops in from above the screen, holds,
 * and rises back out. Start parks the panel off-screen and resets the shared static queue, and
 * Update starts a cycle when the queue is non-empty and popUpFlag is 0. startPopUp and endPopUp
 * then call each other through iTween completion callbacks, showing each message in turn, until
 * startPopUp finds the queue empty and clears the flag.
 */
using System;

using UnityScript.Lang;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable()]
public class AkPopUpManager : MonoBehaviour
{
    [System.NonSerialized()]
    public static UnityScript.Lang.Array messages;
    [System.NonSerialized()]
    public static Color color;
    [System.NonSerialized()]
    public static int popUpFlag;
    private Vector3 originalPosition;
    public Transform messageText;
    private Text textComponent;
    private Image imageComponent;
    private RectTransform rectTransform;
    private Vector3 sizeDelta;
    public virtual void Start()
    {
        this.textComponent = (Text)this.messageText.GetComponent(typeof(Text));
        this.imageComponent = (Image)this.transform.GetComponent(typeof(Image));
        AkPopUpManager.color = this.imageComponent.color;
        AkPopUpManager.messages = new UnityScript.Lang.Array();
        this.originalPosition = this.transform.position;
        AkPopUpManager.popUpFlag = 0;
        this.rectTransform = (RectTransform)this.transform;
        // Width and height are multiplied by localScale so the off-screen offset matches the
        // panel's on-screen size.
        this.sizeDelta = new Vector3(this.rectTransform.sizeDelta.x * this.rectTransform.localScale.x, this.rectTransform.sizeDelta.y * this.rectTransform.localScale.y, 0);
        // The resting y is one scaled height above the top edge; a screen height of 800 and a
        // scaled height of 100 give y = 900.
        this.transform.position = new Vector3(this.originalPosition.x, Screen.height + this.sizeDelta.y, this.originalPosition.z);
    }
    public virtual void Update()
    {
        if (AkPopUpManager.messages.length > 0 && AkPopUpManager.popUpFlag == 0)
        {
            AkPopUpManager.popUpFlag = 1;
            this.startPopUp();
        }
    }
    public virtual void startPopUp()
    {
        if (AkPopUpManager.messages.length > 0)
        {
            this.textComponent.text = (string)AkPopUpManager.messages.shift();
            this.imageComponent.color = AkPopUpManager.color;
            iTween.MoveTo(this.gameObject, iTween.Hash("position", this.originalPosition, "time", 0.9f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "endPopUp", "oncompletetarget", this.gameObject));
        }
        else
        {
            AkPopUpManager.popUpFlag = 0;
        }
    }
    public virtual void endPopUp()
    {
        // Holds the message for 1 second, then rises back to the parked spot; on completion it
        // calls startPopUp, which either shows the next message or ends the cycle.
        iTween.MoveTo(this.gameObject, iTween.Hash("delay", 1f, "position", new Vector3(this.originalPosition.x, Screen.height + this.sizeDelta.y, this.originalPosition.z), "time", 0.85f, "easetype", iTween.EaseType.easeInBack, "oncomplete", "startPopUp", "oncompletetarget", this.gameObject));
    }
}
