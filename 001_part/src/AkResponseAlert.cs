using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows Monitor's responseHeading and responseDescription (a purchase result or an instruction)
/// while Monitor.isPurchasing is 2; its button 31 dismisses it.
/// </summary>
public class AkResponseAlert : MonoBehaviour
{
    public Transform panel;
    public Text headingText;
    public Text descriptionText;

    private Vector3 actualScale;

    void Start()
    {
        actualScale = panel.localScale;
        panel.active = false;
    }

    void Update()
    {
        if (Monitor.isPurchasing == 2)
        {
            headingText.text = Monitor.responseHeading;
            descriptionText.text = Monitor.responseDescription;
            if (!panel.active)
            {
                // Grows from zero, as the pause alert does.
                panel.active = true;
                panel.localScale = Vector3.zero;
                iTween.ScaleTo(panel.gameObject, iTween.Hash("scale", actualScale, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
            }
        }
        else if (panel.active)
        {
            panel.active = false;
        }
    }
}
