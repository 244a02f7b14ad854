using UnityEngine;

/// <summary>
/// The player's vehicle; body is the plane's transform, which HelicopterMotion hands in at Start.
/// </summary>
[System.Serializable]
public class Vehicle
{
	public Transform body;
}
