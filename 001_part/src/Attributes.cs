using UnityEngine;

/// <summary>
/// What a pickup, obstacle or bullet is: type 1 and 6 obstacles (itag is the damage), 2 coin,
/// 4 power-up, 5 fuel, 7 bullet.
/// </summary>
[System.Serializable]
public class Attributes : MonoBehaviour
{
	public int type;
	public int itag;
}
