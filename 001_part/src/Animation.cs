/*
 * Each frame, picks a rider clip from the sign of the horizontal axis: right or left lean, or
 * Riding when the axis is zero.
 */
using System;
using UnityEngine;

[Serializable]
public class Animation : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Input.GetAxis("Horizontal") > 0)
        {
            // CrossFade blends into the lean, while the neutral case uses Play and switches
            // straight to Riding.
            this.animation.CrossFade("Right");
        }
        else
        {
            if (Input.GetAxis("Horizontal") < 0)
            {
                this.animation.CrossFade("Left");
            }
            else
            {
                this.animation.Play("Riding");
            }
        }
    }
}
