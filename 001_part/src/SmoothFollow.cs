using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance;

	public float height;
	public float heightDamping;
	public float rotationDamping;

	public SmoothFollow (){
		distance = 10.0f;
		height = 5.0f;
		heightDamping = 2.0f;
		rotationDamping = 3.0f;
	}

	public virtual void  LateUpdate (){
		// Runs in LateUpdate so the target has already moved this frame.
		if (!target)
			return ;
		
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// Lerp factor is rotationDamping times deltaTime, e.g. 3 * 0.016 = 0.048, closing about 5%
		// of the gap per frame; LerpAngle takes the short way across 360 degrees.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Only yaw is used, so target pitch and roll never tilt the offset.
		transform.position -= currentRotation * Vector3.forward * distance;
		// Height is overwritten after the horizontal offset so it damps independently of rotation.
		Vector3 pos = transform.position;
		pos.y = currentHeight;
		transform.position = pos;
		// Always look at the target
		transform.LookAt (target);
	}
}
