using System;

using UnityScript.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Slides in a panel for the active power-up and shrinks its bar as time runs out, adding any
/// paused time to the end time.
/// </summary>
[System.Serializable()]
public class AkPowerDisplay : UnityEngine.MonoBehaviour
{
    private UnityEngine.RectTransform powerBarTransform;
    private UnityEngine.RectTransform rectTransform;
    private UnityEngine.Vector3 ActualScale;
    private UnityEngine.Vector3 ActualPosition;
    private UnityEngine.Vector2 ActualSize;
    public UnityEngine.UI.RawImage powerIcon;
    public UnityEngine.Transform powerBar;
    public UnityEngine.Transform powerText;
    public UnityEngine.Texture[] powerIconTextures;
    private System.Int32 isOnScreen;
    private System.String[] powerNames;
    private UnityEngine.UI.Text textComponent;
    /// <summary>
    /// Time in milliseconds when the pause began; 0 means not paused.
    /// </summary>
    private System.Int32 pauseStart;
    public virtual void Start()
    {
        this.powerBarTransform = ((UnityEngine.RectTransform)this.powerBar);
        this.rectTransform = ((UnityEngine.RectTransform)this.transform);
        this.textComponent = ((UnityEngine.UI.Text)this.powerText.GetComponent(typeof(UnityEngine.UI.Text)));
        this.ActualSize = this.powerBarTransform.sizeDelta;
        this.powerNames = new System.String[]{("Coin Magnet"), ("Double Score"), ("Shield"), ("Boost")};
        this.ActualPosition = this.transform.position;
        this.isOnScreen = 0;
        // Parks the panel half its scaled width left of x = 0 until a power-up starts.
        this.transform.position = new UnityEngine.Vector3(-(this.rectTransform.sizeDelta.x * this.rectTransform.localScale.x) / 2, this.ActualPosition.y, this.ActualPosition.z);
        this.pauseStart = 0;
    }
    public virtual void Update()
    {
        if (GamePlay.isPaused == 0)
        {
            if (GamePlay.@delegate.currentPower != 0)
            {
                // On resume, the end time is pushed back by the length of the pause, e.g. paused
                // 3000 ms to 5000 ms adds 2000.
                if (this.pauseStart != 0)
                {
                    GamePlay.@delegate.powerEndTime = GamePlay.@delegate.powerEndTime + (UnityScript.Lang.UnityBuiltins.parseInt(UnityEngine.Time.time * 1000) - this.pauseStart);
                    this.pauseStart = 0;
                }
                if (this.isOnScreen == 0)
                {
                    this.isOnScreen = 1;
                    iTween.MoveTo(this.transform.gameObject, iTween.Hash("position", this.ActualPosition, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
                }
                // currentPower counts from 1, so the icon and name arrays are indexed with one
                // less; powerDuration is indexed with currentPower itself.
                this.powerIcon.texture = ((UnityEngine.Texture)this.powerIconTextures[GamePlay.@delegate.currentPower - 1]);
                this.textComponent.text = this.powerNames[GamePlay.@delegate.currentPower - 1];
                // Once the time is up the bar keeps its last width; it is not cleared here.
                if (GamePlay.@delegate.powerEndTime - UnityScript.Lang.UnityBuiltins.parseInt(UnityEngine.Time.time * 1000) > 0)
                {
                    System.Single remainingTime = GamePlay.@delegate.powerEndTime - UnityScript.Lang.UnityBuiltins.parseInt(UnityEngine.Time.time * 1000);
                    // The duration is in seconds and the times in milliseconds, hence the factor
                    // of 1000; e.g. 5000 ms left of 10 s gives 0.5.
                    System.Single remainingFraction = remainingTime / (GamePlay.@delegate.powerDuration[GamePlay.@delegate.currentPower] * 1000);
                    UnityEngine.Vector2 barSize = this.powerBarTransform.sizeDelta;
                    barSize.x = this.ActualSize.x * remainingFraction;
                    this.powerBarTransform.sizeDelta = barSize;
                }
            }
            else
            {
                // No power is active, so any pause mark is dropped and nothing is added later.
                this.pauseStart = 0;
                if (this.isOnScreen == 1)
                {
                    this.isOnScreen = 0;
                    iTween.MoveTo(this.transform.gameObject, iTween.Hash("position", new UnityEngine.Vector3(this.ActualPosition.x - UnityEngine.Screen.width / 2f, this.ActualPosition.y, this.ActualPosition.z), "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
                }
            }
        }
        else
        {
            // Only the first paused frame records the start, so a long pause is measured from its
            // beginning.
            if (this.pauseStart == 0)
            {
                this.pauseStart = UnityScript.Lang.UnityBuiltins.parseInt(UnityEngine.Time.time * 1000);
            }
        }
    }
}
