/*
 * Pauses or resumes this object's particle system, including its children, to follow the global
 * pause flag.
 */
using System;
using UnityEngine;

[Serializable]
public class ParticleBehaviour : MonoBehaviour
{
    private int isPaused;

    public virtual void Start()
    {
        // Starting at 100 matches neither branch below, so no Pause or Play call is made until the
        // game first pauses.
        this.isPaused = 100;
    }

    public virtual void Update()
    {
        if (GamePlay.isPaused == 1)
        {
            this.isPaused = 1;
        }

        if (GamePlay.isPaused == 0 && this.isPaused == 1)
        {
            // Resuming only follows an earlier pause, which keeps the system from being forced to
            // play beforehand.
            this.isPaused = 0;
        }

        if (this.isPaused == 1)
        {
            this.particleSystem.Pause(true);
        }

        if (this.isPaused == 0)
        {
            this.particleSystem.Play(true);
        }
    }
}
