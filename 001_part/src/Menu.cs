/*
 * Caps the frame rate at 60 when this object starts.
 */
using UnityEngine;

[System.Serializable]
public class Menu : MonoBehaviour
{
    public virtual void Start()
    {
        Application.targetFrameRate = 60;
    }
    public virtual void Update()
    {

    }
}
