/*
 * Shows one popup at a time for the static message. Other code assigns message; Update sees it is
 * non-empty while popUpFlag is 0 and starts the popup. iTween completion callbacks then run
 * startPopUp, finishPopUp and enablePopUp in turn, and the last one clears the message and flag so
 * the next message can show.
 */
using UnityEngine;
using UnityEngine.UI;

public class AkAlertText : MonoBehaviour
{
    public Text textComponent;

    public static int popUpFlag = 0;
    public static string message;

    private RectTransform rectTransform;
    private Vector3 originalScale;

    public void Start()
    {
        message = "";
        popUpFlag = 0;
        textComponent.text = message;
        // The scale is saved before it is zeroed, so startPopUp has a size to grow back to.
        originalScale = transform.localScale;
        transform.localScale = Vector3.zero;
    }

    public void Update()
    {
        if (message != "" && popUpFlag == 0)
        {
            // Setting the flag first stops a new popup from starting each frame while this one
            // runs, because message stays non-empty until enablePopUp.
            popUpFlag = 1;
            startPopUp();
        }
    }

    public void startPopUp()
    {
        transform.localScale = Vector3.zero;
        textComponent.text = message;

        iTween.ScaleTo(gameObject, iTween.Hash("scale", originalScale, "time", 3, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "finishPopUp", "oncompletetarget", this.gameObject));
    }

    public void finishPopUp()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.easeInBack, "oncomplete", "enablePopUp", "oncompletetarget", this.gameObject));
    }

    public void enablePopUp()
    {
        // A message assigned while a popup is still showing is wiped here without being shown.
        message = "";
        popUpFlag = 0;
    }
}
