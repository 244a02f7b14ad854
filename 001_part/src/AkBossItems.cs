/*
 * Slides boss UI in while BossManager.strength is above zero and out once it reaches zero. Item 1
 * drops from above the top edge and holds the strength bar. Item 2 slides in from the left edge.
 * isOnScreen makes each move start once per change, and nothing updates while GamePlay.isPaused is
 * non-zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class AkBossItems : MonoBehaviour
{
    RectTransform powerBarTransform;
    Vector3 actualPosition;
    Vector3 hidePosition;
    Vector2 actualSize;

    public Transform powerBar;
    public Transform powerText;

    public int itemNumber;

    Text textComponent;
    RectTransform rectTransform;

    int isOnScreen;

    // Use this for initialization
    void Start()
    {
        rectTransform = (RectTransform)transform;

        isOnScreen = 0;

        // The starting position in the layout is the on-screen target. The object is then moved to
        // its hide position.
        actualPosition = transform.position;

        if (itemNumber == 1)
        {
            powerBarTransform = (RectTransform)powerBar;
            actualSize = powerBarTransform.sizeDelta;

            textComponent = (Text)powerText.GetComponent(typeof(Text));

            // Screen.height plus half the scaled height puts item 1 fully past the top edge.
            hidePosition = new Vector3(actualPosition.x, Screen.height + rectTransform.sizeDelta.y * rectTransform.localScale.y / 2, actualPosition.z);
            transform.position = hidePosition;
        }

        if (itemNumber == 2)
        {
            // Negative half the scaled width puts item 2's centre left of the screen, so it starts
            // hidden.
            hidePosition = new Vector3(-(rectTransform.sizeDelta.x * rectTransform.localScale.x) / 2, actualPosition.y, actualPosition.z);
            transform.position = hidePosition;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GamePlay.isPaused == 0)
        {
            if (BossManager.strength > 0 && isOnScreen == 0)
            {
                // Stops any running slide-out, so the slide-in does not fight it.
                iTween.Stop(transform.gameObject);
                iTween.MoveTo(transform.gameObject,
                    iTween.Hash("position", actualPosition, "time", 1.0f, "easetype", iTween.EaseType.easeOutBack));

                isOnScreen = 1;
            }

            if (BossManager.strength <= 0 && isOnScreen == 1)
            {
                if (itemNumber == 1)
                    iTween.MoveTo(transform.gameObject,
                    iTween.Hash("position", hidePosition, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));

                // Item 2 jumps out at once, while item 1 animates away in 0.5 seconds.
                if (itemNumber == 2)
                    transform.position = hidePosition;

                isOnScreen = 0;
            }


            if (itemNumber == 1)
            {
                // The bar width follows the remaining share of strength: a ratio of 0.5 on a bar
                // 200 wide gives 100.
                float ration = BossManager.strength / BossManager.totalStrength;
                float barSize = actualSize.x * ration;
                powerBarTransform.sizeDelta = new Vector2(barSize, powerBarTransform.sizeDelta.y);
            }

        }
    }
}
