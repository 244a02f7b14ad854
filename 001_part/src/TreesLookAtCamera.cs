/*
 * Turns this object each frame to face the object named Main Camera.
 */
using System;
using UnityEngine;

[Serializable]
public class TreesLookAtCamera : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // The camera is looked up by name on every frame.
        this.transform.LookAt(GameObject.Find("Main Camera").transform);
    }
}
