/*
 * Drives two additive lean clips from smoothed steering input. Start sets both clips up once on a
 * high layer at full weight, and Update then scrubs them by setting their time directly instead of
 * letting them play.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimationPlaying : MonoBehaviour
{
    private AnimationState leanLeft;

    private AnimationState leanRight;

    public float inputSteer;

    private bool gameStarted;

    private bool gameEnd;

    public bool playerDone;

    public virtual void Start()
    {
        this.leanLeft = this.animation["LEFT"];
        this.leanRight = this.animation["RIGHT"];
        this.leanLeft.layer = 10;
        this.leanRight.layer = 10;
        this.leanLeft.blendMode = AnimationBlendMode.Additive;
        this.leanRight.blendMode = AnimationBlendMode.Additive;
        // ClampForever keeps each clip holding its pose at the set time instead of looping.
        this.leanLeft.wrapMode = WrapMode.ClampForever;
        this.leanRight.wrapMode = WrapMode.ClampForever;
        this.leanRight.enabled = true;
        this.leanLeft.enabled = true;
        this.leanRight.weight = 1f;
        this.leanLeft.weight = 1f;
    }

    public virtual void Update()
    {
        // Eases toward double the raw input, so a half-tilt of 0.5 aims for a full lean of 1.
        this.inputSteer = Mathf.Lerp(this.inputSteer, (GamePlay.inputHorizontal * 2), (10 * Time.deltaTime));

        if (this.inputSteer > 1)
        {
            this.inputSteer = 1;
        }

        if (this.inputSteer < -1)
        {
            this.inputSteer = -1;
        }

        // The two clips get opposite times, so a steer of 0.4 puts the right clip at 0.4 and the
        // left clip at -0.4.
        this.leanLeft.normalizedTime = -this.inputSteer;
        this.leanRight.normalizedTime = this.inputSteer;
    }
}
