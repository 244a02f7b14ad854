/*
 * Turns clicks, holds and per-frame updates of numbered UI buttons into scene changes, shared game
 * flags and in-app purchase requests, all chosen by the serialized buttonNumber. Clicks send a
 * pack code through JCBridge.inAppRequest and set Monitor.isPurchasing to 1. OnUpdate polls
 * JCBridge.inAppResponse, credits the pack to PlayerPrefs and Monitor, and sets isPurchasing to 2
 * so a result can be shown. Button 31 sets isPurchasing back to 0. While isPurchasing is non-zero,
 * every button except 31 disables itself and re-enables afterwards.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ButtonResponder : ButtonListener
{
    public int buttonNumber;
    /// <summary>
    /// Set only when this button was disabled because a purchase began, so it is re-enabled later
    /// only if it was enabled before the purchase.
    /// </summary>
    private bool prevStatus;

    public override void OnStart ()
    {
    }

    public override void OnButtonHold ()
    {
        // Button 51 raises the shoot flag for as long as it is held; leaving or clicking it lowers
        // the flag again.
        if (buttonNumber == 51) GamePlay.shootFlag = 1;
    }

    public override void OnButtonExit ()
    {
        if (buttonNumber == 51) GamePlay.shootFlag = 0;
    }

    public override void OnButtonClicked ()
    {
        respondToButtonClick();
    }
    
    public void respondToButtonClick() {
        if (buttonNumber == 1) {
            GamePlay.isPaused = 0;
            Application.LoadLevel("VehicleSelection");
        } else if (buttonNumber == 2) {
            GamePlay.isPaused = 0;
            // Remembers which screen the Menu should return to through button 5; from GamePlay the
            // return target becomes VehicleSelection rather than the game itself.
            if (Application.loadedLevelName == "MainScreen" || Application.loadedLevelName == "VehicleSelection")
                Monitor.prevLevelMenu = Application.loadedLevelName;
            if (Application.loadedLevelName == "GamePlay")
                Monitor.prevLevelMenu = "VehicleSelection";
            Application.LoadLevel("Menu");
        } else if (buttonNumber == 3) {
            Application.LoadLevel("Upgrades");
        } else if (buttonNumber == 4) {
            Application.LoadLevel("MainScreen");
        } else if (buttonNumber == 5) {
            Application.LoadLevel(Monitor.prevLevelMenu);
        } else if (buttonNumber == 6) {
            Application.LoadLevel("GamePlay");
        } else if (buttonNumber == 7) {
            Application.LoadLevel("Settings");
        } else if (buttonNumber == 8) {
            // Same return-screen bookkeeping as button 2, but for the Store, read back by button
            // 10.
            Monitor.prevLevelStore = Application.loadedLevelName;
            if (Application.loadedLevelName == "GamePlay")
                Monitor.prevLevelStore = "VehicleSelection";
            Application.LoadLevel("Store");
        } else if (buttonNumber == 9) {
            Application.LoadLevel("Stats");
        } else if (buttonNumber == 10) {
            Application.LoadLevel(Monitor.prevLevelStore);
        } else if (buttonNumber == 11) {
            JCBridge.LaunchAdInterstitial();
        } else if (buttonNumber == 12) {
            Application.LoadLevel("GamePlay");
        } else if (buttonNumber == 13) {
            JCBridge.LaunchLeaderboards();
        } else if (buttonNumber == 14) {
            GamePlay.@delegate.displayStats();
        } else if (buttonNumber == 15) {
            // Picks the smallest gem pack that covers the shortfall: the last index from 1 to 4
            // whose gem count is at or below requiredGems, plus one. With gem counts 10, 50, 100
            // and 500 and requiredGems of 60, indices 1 and 2 match, so pack 3 is bought. A
            // shortfall below the first count keeps pack 1.
            var gemPack = 1;
            for (var index = 1; index <= 4; index++) {
                if (Monitor.requiredGems >= Monitor.inAppGemsGiven[index])
                    gemPack = index + 1;
            }
            buyThisGemPack(gemPack);
        } else if (buttonNumber == 16) {
            GamePlay.@delegate.continueTheGame();
        } else if (buttonNumber == 17) {
            Application.LoadLevel(Monitor.prevLevelInApp);
        } else if (buttonNumber == 18) {
            // Same selection as button 15, applied to coin packs and requiredCash.
            var coinPack = 1;
            for (var index = 1; index <= 4; index++) {
                if (Monitor.requiredCash >= Monitor.inAppCoinsGiven[index])
                    coinPack = index + 1;
            }
            buyThisCoinPackAndRevert(coinPack);
        } else if (buttonNumber == 19) {
            // Moves the selection target within 1 to totalPlanes; OnUpdate greys these arrows
            // based on currentDisplayPlane instead.
            if (PlaneSelection.targetDisplayPlane < PlaneSelection.totalPlanes)
                PlaneSelection.targetDisplayPlane++;
        } else if (buttonNumber == 20) {
            if (1 < PlaneSelection.targetDisplayPlane)
                PlaneSelection.targetDisplayPlane--;
        } else if (buttonNumber == 21) {
            buyThisCoinPack(1);
        } else if (buttonNumber == 22) {
            buyThisCoinPack(2);
        } else if (buttonNumber == 23) {
            buyThisCoinPack(3);
        } else if (buttonNumber == 24) {
            buyThisCoinPack(4);
        } else if (buttonNumber == 25) {
            buyThisCoinPack(5);
        } else if (buttonNumber == 26) {
            buyThisGemPack(1);
        } else if (buttonNumber == 27) {
            buyThisGemPack(2);
        } else if (buttonNumber == 28) {
            buyThisGemPack(3);
        } else if (buttonNumber == 29) {
            buyThisGemPack(4);
        } else if (buttonNumber == 30) {
            buyThisGemPack(5);
        } else if (buttonNumber == 31) {
            // Dismisses the purchase result. It resumes play only inside GamePlay and clears
            // isPurchasing so OnUpdate re-enables the other buttons.
            if (Application.loadedLevelName == "GamePlay")
                GamePlay.@delegate.continueTheGame();
            Monitor.isPurchasing = 0;
            Monitor.responseHeading = string.Empty;
        } else if (buttonNumber == 32) {
            FacebookInterface.logoutRequest = true;
        } else if (buttonNumber == 51) {
            GamePlay.shootFlag = 0;
        }
        // Plays after every click, including numbers with no branch.
        AkSound.@delegate.playButtonSound();
    }

    public override void OnUpdate ()
    {
        if (buttonNumber == 6) {
            // Greys the button to half brightness and disables it while planeStatus is 0. The
            // isEnabled checks make the colour change only on a state change, not on every frame.
            if (PlaneSelection.planeStatus == 0) {
                if (isEnabled) {
                    rawImageComponent.color = new Color(
                        0.5019608f,
                        0.5019608f,
                        0.5019608f,
                        0.5019608f
                    );
                    isEnabled = false;
                }
            } else if (!isEnabled) {
                rawImageComponent.color = new Color(1, 1, 1, 1);
                isEnabled = true;
            }
        }
        // Button 31 is exempt so it stays usable while a purchase is pending or its result is
        // shown.
        if (buttonNumber != 31) {
            if (Monitor.isPurchasing == 0 && prevStatus) {
                isEnabled = true;
                prevStatus = false;
            }
            if (Monitor.isPurchasing != 0 && isEnabled) {
                prevStatus = true;
                isEnabled = false;
            }
        }
        // Hides the button by scaling it to zero once initialization finishes and no user is
        // logged in; nothing here restores the scale.
        if (buttonNumber == 32 && FacebookInterface.isInitialized) {
            if (!FacebookInterface.isLoggedIn)
                transform.localScale = Vector3.zero;
        }
        if (buttonNumber == 19) {
            // Fades the arrow to about a fifth opacity at the last or first plane (6 or 1),
            // keeping its RGB and changing only alpha.
            if (PlaneSelection.currentDisplayPlane == 6) {
                isEnabled = false;
                rawImageComponent.color = new Color(
                    rawImageComponent.color.r,
                    rawImageComponent.color.g,
                    rawImageComponent.color.b,
                    0.19607843f
                );
            } else {
                isEnabled = true;
                rawImageComponent.color = new Color(
                    rawImageComponent.color.r,
                    rawImageComponent.color.g,
                    rawImageComponent.color.b,
                    1
                );
            }
        }
        if (buttonNumber == 20) {
            if (PlaneSelection.currentDisplayPlane == 1) {
                isEnabled = false;
                rawImageComponent.color = new Color(
                    rawImageComponent.color.r,
                    rawImageComponent.color.g,
                    rawImageComponent.color.b,
                    0.19607843f
                );
            } else {
                isEnabled = true;
                rawImageComponent.color = new Color(
                    rawImageComponent.color.r,
                    rawImageComponent.color.g,
                    rawImageComponent.color.b,
                    1
                );
            }
        }
        // Plane purchases (11 and 12) are left for ButtonResponderBuyButton.
        if (JCBridge.inAppResponse != 0 && JCBridge.inAppResponse <= 10) {
            // Codes 1 to 5 are coin packs and 6 to 10 are gem packs, matching the 5 + pack offset
            // used when requesting. A -1 code reports a failed purchase. Each active
            // ButtonResponder polls here, but the first to run resets the code to 0, so a response
            // is credited once.
            var response = JCBridge.inAppResponse;
            if (response == 1) {
                giveThisCoinPack(1);
            } else if (response == 2) {
                giveThisCoinPack(2);
            } else if (response == 3) {
                giveThisCoinPack(3);
            } else if (response == 4) {
                giveThisCoinPack(4);
            } else if (response == 5) {
                giveThisCoinPack(5);
            } else if (response == 6) {
                giveThisGemPack(1);
            } else if (response == 7) {
                giveThisGemPack(2);
            } else if (response == 8) {
                giveThisGemPack(3);
            } else if (response == 9) {
                giveThisGemPack(4);
            } else if (response == 10) {
                giveThisGemPack(5);
            } else if (response == -1) {
                Monitor.responseHeading = "Purchase Unsuccessful!";
                Monitor.responseDescription
                    = "No money was removed\nfrom Your Account.";
                Monitor.isPurchasing = 2;
            }
            // Clearing the response marks it handled; without this it would be credited again on
            // the next frame.
            JCBridge.inAppResponse = 0;
        }
    }
    
    /// <summary>
    /// Adds the pack's coins to the saved total, then mirrors the saved value into
    /// Monitor.availableCash. It clears the outstanding requirement and fills in the success
    /// message shown while isPurchasing is 2.
    /// </summary>
    public void giveThisCoinPack(int pack) {
        PlayerPrefs.SetInt("availableCash",
            PlayerPrefs.GetInt("availableCash")
                + Monitor.inAppCoinsGiven[pack]);
        Monitor.availableCash
            = PlayerPrefs.GetInt("availableCash");
        Monitor.requiredCash = 0;
        Monitor.responseHeading = "Purchase Successful!";
        Monitor.responseDescription
            = string.Empty
                + Monitor.inAppCoinsGiven[pack]
                + " Coins Pack Purchased.";
        AkSound.@delegate.playCashSound();
        Monitor.isPurchasing = 2;
        // Leaves the InAppAlert screen for the screen that opened it; the gem version does not do
        // this.
        if (Application.loadedLevelName == "InAppAlert")
            Application.LoadLevel(Monitor.prevLevelInApp);
    }

    /// <summary>
    /// Gem counterpart of giveThisCoinPack: adds inAppGemsGiven[pack] to the saved gem total,
    /// mirrors it into Monitor, clears requiredGems and sets the success message without changing
    /// scene.
    /// </summary>
    public void giveThisGemPack(int pack) {
        PlayerPrefs.SetInt("availableGems",
            PlayerPrefs.GetInt("availableGems")
                + Monitor.inAppGemsGiven[pack]);
        Monitor.availableGems
            = PlayerPrefs.GetInt("availableGems");
        Monitor.requiredGems = 0;
        Monitor.responseHeading = "Purchase Successful!";
        Monitor.responseDescription
            = string.Empty
                + Monitor.inAppGemsGiven[pack]
                + " Gems Pack Purchased.";
        AkSound.@delegate.playCashSound();
        Monitor.isPurchasing = 2;
    }

    /// <summary>
    /// Only posts the request and marks a purchase pending; the coins are credited later in
    /// OnUpdate when a response code arrives.
    /// </summary>
    public void buyThisCoinPack(int pack) {
        Monitor.isPurchasing = 1;
        JCBridge.inAppRequest = pack;
    }

    /// <summary>
    /// Performs the same steps as buyThisCoinPack.
    /// </summary>
    public void buyThisCoinPackAndRevert(int pack) {
        Monitor.isPurchasing = 1;
        JCBridge.inAppRequest = pack;
    }

    public void buyThisGemPack(int pack) {
        Monitor.isPurchasing = 1;
        // Offsets gem packs by 5 so that packs 1 to 5 become request codes 6 to 10.
        JCBridge.inAppRequest = 5 + pack;
    }

    /// <summary>
    /// Unlike buyThisGemPack, this credits the gems directly to the saved and in-memory totals and
    /// clears requiredGems, with no request, isPurchasing change or message.
    /// </summary>
    public void buyThisGemPackAndRevert(int pack) {
        PlayerPrefs.SetInt("availableGems",
            PlayerPrefs.GetInt("availableGems")
                + Monitor.inAppGemsGiven[pack]);
        Monitor.availableGems
            = PlayerPrefs.GetInt("availableGems");
        Monitor.requiredGems=0;
    }
}
