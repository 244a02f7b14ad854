using System;

[System.Serializable]
public class ButtonResponder : ButtonListener
{
    public int buttonNumber;
    private bool prevStatus;

    public override void OnStart ()
    {
    }

    public override void OnButtonHold ()
    {
        var _ = buttonNumber;
        if (_ == 51) GamePlay.shootFlag = 1;
    }

    public override void OnButtonExit ()
    {
        var _ = buttonNumber;
        if (_ == 51) GamePlay.shootFlag = 0;
    }

    public override void OnButtonClicked ()
    {
        respondToButtonClick();
    }
    
    public void respondToButtonClick() {
        var _ = buttonNumber;
        if (_ == 1) {
            GamePlay.isPaused = 0;
            UnityEngine.Application.LoadLevel("VehicleSelection");
        } else if (_ == 2) {
            GamePlay.isPaused = 0;
            if (UnityEngine.Application.loadedLevelName == "MainScreen" || UnityEngine.Application.loadedLevelName == "VehicleSelection")
                Monitor.prevLevelMenu = UnityEngine.Application.loadedLevelName;
            if (UnityEngine.Application.loadedLevelName == "GamePlay")
                Monitor.prevLevelMenu = "VehicleSelection";
            UnityEngine.Application.LoadLevel("Menu");
        } else if (_ == 3) {
            UnityEngine.Application.LoadLevel("Upgrades");
        } else if (_ == 4) {
            UnityEngine.Application.LoadLevel("MainScreen");
        } else if (_ == 5) {
            UnityEngine.Application.LoadLevel(Monitor.prevLevelMenu);
        } else if (_ == 6) {
            UnityEngine.Application.LoadLevel("GamePlay");
        } else if (_ == 7) {
            UnityEngine.Application.LoadLevel("Settings");
        } else if (_ == 8) {
            Monitor.prevLevelStore = UnityEngine.Application.loadedLevelName;
            if (UnityEngine.Application.loadedLevelName == "GamePlay")
                Monitor.prevLevelStore = "VehicleSelection";
            UnityEngine.Application.LoadLevel("Store");
        } else if (_ == 9) {
            UnityEngine.Application.LoadLevel("Stats");
        } else if (_ == 10) {
            UnityEngine.Application.LoadLevel(Monitor.prevLevelStore);
        } else if (_ == 11) {
            JCBridge.LaunchAdInterstitial();
        } else if (_ == 12) {
            UnityEngine.Application.LoadLevel("GamePlay");
        } else if (_ == 13) {
            JCBridge.LaunchLeaderboards();
        } else if (_ == 14) {
            GamePlay.@delegate.displayStats();
        } else if (_ == 15) {
            var gemPack = 1;
            for (var index = 1; index <= 4; index++) {
                if (Monitor.requiredGems >= Monitor.inAppGemsGiven[index])
                    gemPack = index + 1;
            }
            buyThisGemPack(gemPack);
        } else if (_ == 16) {
            GamePlay.@delegate.continueTheGame();
        } else if (_ == 17) {
            UnityEngine.Application.LoadLevel(Monitor.prevLevelInApp);
        } else if (_ == 18) {
            var coinPack = 1;
            for (var index = 1; index <= 4; index++) {
                if (Monitor.requiredCash >= Monitor.inAppCoinsGiven[index])
                    coinPack = index + 1;
            }
            buyThisCoinPackAndRevert(coinPack);
        } else if (_ == 19) {
            if (PlaneSelection.targetDisplayPlane < PlaneSelection.totalPlanes)
                PlaneSelection.targetDisplayPlane++;
        } else if (_ == 20) {
            if (1 < PlaneSelection.targetDisplayPlane)
                PlaneSelection.targetDisplayPlane--;
        } else if (_ == 21) {
            buyThisCoinPack(1);
        } else if (_ == 22) {
            buyThisCoinPack(2);
        } else if (_ == 23) {
            buyThisCoinPack(3);
        } else if (_ == 24) {
            buyThisCoinPack(4);
        } else if (_ == 25) {
            buyThisCoinPack(5);
        } else if (_ == 26) {
            buyThisGemPack(1);
        } else if (_ == 27) {
            buyThisGemPack(2);
        } else if (_ == 28) {
            buyThisGemPack(3);
        } else if (_ == 29) {
            buyThisGemPack(4);
        } else if (_ == 30) {
            buyThisGemPack(5);
        } else if (_ == 31) {
            if (UnityEngine.Application.loadedLevelName == "GamePlay")
                GamePlay.@delegate.continueTheGame();
            Monitor.isPurchasing = 0;
            Monitor.responseHeading = string.Empty;
        } else if (_ == 32) {
            FacebookInterface.logoutRequest = true;
        } else if (_ == 51) {
            GamePlay.shootFlag = 0;
        }
        AkSound.@delegate.playButtonSound();
    }

    public override void OnUpdate ()
    {
        bool dt = true;
        if (buttonNumber == 6) {
            if (PlaneSelection.planeStatus == 0) {
                if (isEnabled == dt) {
                    rawImageComponent.color = new UnityEngine.Color(
                        0.5019608f,
                        0.5019608f,
                        0.5019608f,
                        0.5019608f
                    );
                    isEnabled = false;
                }
            } else if (!isEnabled) {
                rawImageComponent.color = new UnityEngine.Color(1, 1, 1, 1);
                isEnabled = true;
            }
        }
        if (buttonNumber != 31) {
            if (Monitor.isPurchasing == 0 && prevStatus == dt) {
                isEnabled = true;
                prevStatus = false;
            }
            if (
                Monitor.isPurchasing
                    != 0
                && isEnabled == dt
            ) {
                prevStatus = true;
                isEnabled = false;
            }
        }
        if (buttonNumber == 32 && FacebookInterface.isInitialized == dt) {
            if (!FacebookInterface.isLoggedIn)
                transform.localScale = UnityEngine.Vector3.zero;
        }
        if (buttonNumber == 19) {
            if (PlaneSelection.currentDisplayPlane == 6) {
                isEnabled = false;
                rawImageComponent.color = new UnityEngine.Color(
                    rawImageComponent.color.r,
                    rawImageComponent.color.g,
                    rawImageComponent.color.b,
                    0.19607843f
                );
            } else {
                isEnabled = true;
                rawImageComponent.color = new UnityEngine.Color(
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
                rawImageComponent.color = new UnityEngine.Color(
                    rawImageComponent.color.r,
                    rawImageComponent.color.g,
                    rawImageComponent.color.b,
                    0.19607843f
                );
            } else {
                isEnabled = true;
                rawImageComponent.color = new UnityEngine.Color(
                    rawImageComponent.color.r,
                    rawImageComponent.color.g,
                    rawImageComponent.color.b,
                    1
                );
            }
        }
        // Plane purchases (11 and 12) are left for ButtonResponderBuyButton.
        if (JCBridge.inAppResponse != 0 && JCBridge.inAppResponse <= 10) {
            var _ = JCBridge.inAppResponse;
            if (_ == 1) {
                giveThisCoinPack(1);
            } else if (_ == 2) {
                giveThisCoinPack(2);
            } else if (_ == 3) {
                giveThisCoinPack(3);
            } else if (_ == 4) {
                giveThisCoinPack(4);
            } else if (_ == 5) {
                giveThisCoinPack(5);
            } else if (_ == 6) {
                giveThisGemPack(1);
            } else if (_ == 7) {
                giveThisGemPack(2);
            } else if (_ == 8) {
                giveThisGemPack(3);
            } else if (_ == 9) {
                giveThisGemPack(4);
            } else if (_ == 10) {
                giveThisGemPack(5);
            } else if (_ == -1) {
                Monitor.responseHeading = "Purchase Unsuccessful!";
                Monitor.responseDescription
                    = "No money was removed\nfrom Your Account.";
                Monitor.isPurchasing = 2;
            }
            JCBridge.inAppResponse = 0;
        }
    }
    
    public void giveThisCoinPack(int pack) {
        UnityEngine.PlayerPrefs.SetInt("availableCash",
            UnityEngine.PlayerPrefs.GetInt("availableCash")
                + Monitor.inAppCoinsGiven[pack]);
        Monitor.availableCash
            = UnityEngine.PlayerPrefs.GetInt("availableCash");
        Monitor.requiredCash = 0;
        Monitor.responseHeading = "Purchase Successful!";
        Monitor.responseDescription
            = string.Empty
                + Monitor.inAppCoinsGiven[pack]
                + " Coins Pack Purchased.";
        AkSound.@delegate.playCashSound();
        Monitor.isPurchasing = 2;
        if (UnityEngine.Application.loadedLevelName == "InAppAlert")
            UnityEngine.Application.LoadLevel(Monitor.prevLevelInApp);
    }

    public void giveThisGemPack(int pack) {
        UnityEngine.PlayerPrefs.SetInt("availableGems",
            UnityEngine.PlayerPrefs.GetInt("availableGems")
                + Monitor.inAppGemsGiven[pack]);
        Monitor.availableGems
            = UnityEngine.PlayerPrefs.GetInt("availableGems");
        Monitor.requiredGems = 0;
        Monitor.responseHeading = "Purchase Successful!";
        Monitor.responseDescription
            = string.Empty
                + Monitor.inAppGemsGiven[pack]
                + " Gems Pack Purchased.";
        AkSound.@delegate.playCashSound();
        Monitor.isPurchasing = 2;
    }

    public void buyThisCoinPack(int pack) {
        Monitor.isPurchasing = 1;
        JCBridge.inAppRequest = pack;
    }

    public void buyThisCoinPackAndRevert(int pack) {
        Monitor.isPurchasing = 1;
        JCBridge.inAppRequest = pack;
    }

    public void buyThisGemPack(int pack) {
        Monitor.isPurchasing = 1;
        JCBridge.inAppRequest = 5 + pack;
    }

    public void buyThisGemPackAndRevert(int pack) {
        UnityEngine.PlayerPrefs.SetInt("availableGems",
            UnityEngine.PlayerPrefs.GetInt("availableGems")
                + Monitor.inAppGemsGiven[pack]);
        Monitor.availableGems
            = UnityEngine.PlayerPrefs.GetInt("availableGems");
        Monitor.requiredGems=0;
    }
}
