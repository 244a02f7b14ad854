/*
 * Pauses this object's iTween animations while the game is paused but not over, and resumes them
 * otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class iTweenPauseBehaviour : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (GamePlay.isPaused == 1 && GamePlay.gameOver == 0)
        {
            iTween.Pause(this.gameObject);
        }

        // Resume is called every frame in this case, and game over overrides a pause.
        if (GamePlay.isPaused == 0 || GamePlay.gameOver != 0)
        {
            iTween.Resume(this.gameObject);
        }
    }
}
