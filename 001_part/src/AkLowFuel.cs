/*
 * Slides a low-fuel banner down from above the screen when GamePlay fuel drops below 50 and back
 * up when it rises above 50. At exactly 50, the banner stays where it is. isOnScreen limits each
 * slide to a single start per change. While the game is paused, the banner's tween is paused, and
 * it resumes on each unpaused frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class AkLowFuel : MonoBehaviour
{
    RectTransform powerBarTransform;
    Vector3 actualPosition;
    Vector3 hidePosition;

    public int itemNumber;

    RectTransform rectTransform;

    int isOnScreen;

    // Use this for initialization
    void Start()
    {
        rectTransform = (RectTransform)transform;

        isOnScreen = 0;

        actualPosition = transform.position;
        // Half the scaled height above Screen.height keeps the whole banner out of view.
        hidePosition = new Vector3(actualPosition.x, Screen.height + rectTransform.sizeDelta.y * rectTransform.localScale.y / 2, actualPosition.z);
        transform.position = hidePosition;
    }

    // Update is called once per frame
    void Update()
    {
        if (GamePlay.isPaused == 0)
        {
            // Called every unpaused frame so a tween paused during a pause carries on.
            iTween.Resume(gameObject);
            if (GamePlay.@delegate.fuel < 50 && isOnScreen == 0)
            {
                iTween.MoveTo(transform.gameObject,
                    iTween.Hash("position", actualPosition, "time", 1.0f, "easetype", iTween.EaseType.easeOutBack));

                isOnScreen = 1;
            }

            if (GamePlay.@delegate.fuel > 50 && isOnScreen == 1)
            {
                iTween.MoveTo(transform.gameObject,
                    iTween.Hash("position", hidePosition, "time", 1.0f, "easetype", iTween.EaseType.easeInBack));

                isOnScreen = 0;
            }
        }
        else
        {
            iTween.Pause(gameObject);

        }
    }
}
