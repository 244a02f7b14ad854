/*
 * Slows the model's clip and stops or plays it each frame to follow the shared pause flag.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimationBehaviour : MonoBehaviour
{
    public virtual void Start()
    {
        this.animation["Take 001"].speed = 0.85f;
    }

    public virtual void Update()
    {
        // Only the values 1 and 0 act; any other value leaves the clip as it is.
        if (GamePlay.isPaused == 1)
        {
            this.animation.Stop();
        }

        if (GamePlay.isPaused == 0)
        {
            this.animation.Play();
        }
    }
}
