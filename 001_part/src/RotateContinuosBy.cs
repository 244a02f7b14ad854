/*
 * Spins this object at a fixed rate while the game is unpaused.
 */
using UnityEngine;
[System.Serializable]
public class RotateContinuosBy : MonoBehaviour
{

    public Vector3 rotationAmount;
    // Update is called once per frame
    public virtual void Update()
    {
        // Scaling by deltaTime * 60 makes rotationAmount degrees per frame at 60 fps, e.g. y = 2
        // gives 120 degrees per second at any frame rate.
        if (GamePlay.isPaused == 0)
            transform.Rotate(rotationAmount.x * Time.deltaTime * 60, rotationAmount.y * Time.deltaTime * 60, rotationAmount.z * Time.deltaTime * 60);
    }
}
