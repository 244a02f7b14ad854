/*
 * Shows the active power-up in a panel that slides in from the left, with its icon, its name and a
 * bar that shrinks as the power's time runs out. Each frame it reads the current power, its end
 * time in milliseconds and its duration from the shared GamePlay delegate. While GamePlay is
 * paused it records when the pause began, and on resume it pushes the power's end time later by
 * the paused span, so the power does not run down during a pause. When no power is active the
 * panel slides back off to the left.
 */
using System;

using UnityScript.Lang;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable()]
public class AkPowerDisplay : MonoBehaviour
{
    private RectTransform powerBarTransform;
    private RectTransform rectTransform;
    private Vector3 ActualScale;
    private Vector3 ActualPosition;
    private Vector2 ActualSize;
    public RawImage powerIcon;
    public Transform powerBar;
    public Transform powerText;
    public Texture[] powerIconTextures;
    /// <summary>
    /// 1 while the panel is slid in, 0 while it is off-screen; this starts each slide tween once
    /// per change rather than every frame.
    /// </summary>
    private int isOnScreen;
    private string[] powerNames;
    private Text textComponent;
    /// <summary>
    /// Time in whole milliseconds when the current pause began; 0 means no pause is being tracked.
    /// </summary>
    private int pauseStart;
    public virtual void Start()
    {
        this.powerBarTransform = (RectTransform)this.powerBar;
        this.rectTransform = (RectTransform)this.transform;
        this.textComponent = (Text)this.powerText.GetComponent(typeof(Text));
        this.ActualSize = this.powerBarTransform.sizeDelta;
        this.powerNames = new string[]{"Coin Magnet", "Double Score", "Shield", "Boost"};
        this.ActualPosition = this.transform.position;
        this.isOnScreen = 0;
        // Parks the panel left of its scene position, at an x of minus half its scaled width.
        this.transform.position = new Vector3(-(this.rectTransform.sizeDelta.x * this.rectTransform.localScale.x) / 2, this.ActualPosition.y, this.ActualPosition.z);
        this.pauseStart = 0;
    }
    public virtual void Update()
    {
        if (GamePlay.isPaused == 0)
        {
            if (GamePlay.@delegate.currentPower != 0)
            {
                if (this.pauseStart != 0)
                {
                    // Extends the end time by the paused span, so a pause from 5000 ms to 8000 ms
                    // adds 3000 ms.
                    GamePlay.@delegate.powerEndTime = GamePlay.@delegate.powerEndTime + (UnityBuiltins.parseInt(Time.time * 1000) - this.pauseStart);
                    this.pauseStart = 0;
                }
                if (this.isOnScreen == 0)
                {
                    this.isOnScreen = 1;
                    iTween.MoveTo(this.transform.gameObject, iTween.Hash("position", this.ActualPosition, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
                }
                // Textures and names are indexed by currentPower - 1, so power 1 uses element 0.
                this.powerIcon.texture = this.powerIconTextures[GamePlay.@delegate.currentPower - 1];
                this.textComponent.text = this.powerNames[GamePlay.@delegate.currentPower - 1];
                // Once the time is up, the bar keeps its last width instead of being set to zero.
                if (GamePlay.@delegate.powerEndTime - UnityBuiltins.parseInt(Time.time * 1000) > 0)
                {
                    float remainingTime = GamePlay.@delegate.powerEndTime - UnityBuiltins.parseInt(Time.time * 1000);
                    // Duration is indexed by currentPower itself and multiplied by 1000 to match
                    // the millisecond times. A duration of 10 with 2500 ms left gives 0.25, which
                    // makes the bar a quarter of its full width.
                    float remainingFraction = remainingTime / (GamePlay.@delegate.powerDuration[GamePlay.@delegate.currentPower] * 1000);
                    Vector2 barSize = this.powerBarTransform.sizeDelta;
                    barSize.x = this.ActualSize.x * remainingFraction;
                    this.powerBarTransform.sizeDelta = barSize;
                }
            }
            else
            {
                // Clears any pause mark taken while no power was active, so that mark cannot
                // extend a later power.
                this.pauseStart = 0;
                if (this.isOnScreen == 1)
                {
                    this.isOnScreen = 0;
                    // Slides the panel left by half the screen width from its scene position.
                    iTween.MoveTo(this.transform.gameObject, iTween.Hash("position", new Vector3(this.ActualPosition.x - Screen.width / 2f, this.ActualPosition.y, this.ActualPosition.z), "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
                }
            }
        }
        else
        {
            if (this.pauseStart == 0)
            {
                this.pauseStart = UnityBuiltins.parseInt(Time.time * 1000);
            }
        }
    }
}
