/*
 * Moves the object vertically by one tenth of the y delta of every touch that moved this frame.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ControlsTouchesMoved : MonoBehaviour 
{
	void Update() 
	{
		int count = Input.touchCount;
		
		if(count > 0)
		{
		   for (int i = 0; i < Input.touchCount; i++) 
		   {
		      Touch touch = Input.GetTouch(i);
		      if(touch.phase ==  TouchPhase.Moved)
		      {
				float value = touch.deltaPosition.y;
				this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + value/10, this.transform.position.z);
		      }
		   }
		}
	}
}
