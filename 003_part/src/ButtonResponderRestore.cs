/*
 * Button subclass whose click asks IOSInAppPurchaseManager.instance to restore purchases when
 * buttonNumber is 1; any other number does nothing.
 */
using UnityEngine;

public class ButtonResponderRestore : ButtonListener
{
    public int buttonNumber = 0;
    public override void OnButtonClicked()
    {
        respondToButtonClick();
    }

    void respondToButtonClick()
    {
        switch (buttonNumber)
        {
            case 1:
                IOSInAppPurchaseManager.instance.restorePurchases();
                break;
            
            case 2:
                break;

            case 3:
                break;

            case 4:
                break;
        }
    }
}
