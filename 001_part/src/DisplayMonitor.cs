/*
 * Empty component; attaching it adds no fields or behaviour.
 */
using UnityEngine;

[System.Serializable]
public class DisplayMonitor : MonoBehaviour 
{
	
}
