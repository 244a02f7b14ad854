/*
 * Spins the object about its y axis while the mouse drags horizontally, then lets the spin coast
 * to a stop.
 */
using UnityEngine;

[System.Serializable]
public class VehicleBase : MonoBehaviour {

	public float speed;
	private Vector3 prevPoint;

	public virtual void  Awake (){
	}

	public virtual void  Start (){
	}

	public virtual void  Update (){
		// Speed moves 0.01 toward zero per frame, so from 5 it stops after 500 frames.
		if (speed > 0)
			speed = Mathf.Max (0, speed - 0.01f);
		if (speed < 0)
			speed = Mathf.Min (0, speed + 0.01f);

		transform.Rotate (0.0f, speed * Time.deltaTime * 100 / 1.66f, 0.0f);
	}

	public virtual void  OnMouseDown (){
		Vector3 crntPoint = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
		prevPoint = crntPoint;
	}

	public virtual void  OnMouseDrag (){
		Vector3 crntPoint = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
		// A 50-pixel leftward drag gives 10, clamped to 5.
		speed = (prevPoint.x - crntPoint.x) / 5;
		if (speed > 5)
			speed = 5;
		if (speed < -5)
			speed = -5;

		transform.Rotate (0, speed, 0);
		prevPoint = crntPoint;
	}
}
