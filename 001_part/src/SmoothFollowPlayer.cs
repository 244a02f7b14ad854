/*
 * Places the camera distance units behind the target's heading and eases its height toward height
 * above the target, without changing its own rotation. target is static, so every instance follows
 * the last assigned transform, and nothing moves while it is null.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollowPlayer : MonoBehaviour {
	[System.NonSerialized]
	public static Transform target;
	public float distance;
	public float distanceBackUp;

	public float height;
	public float heightDamping;
	public float rotationDamping;

	public SmoothFollowPlayer (){
		distance = 10.0f;
		distanceBackUp = 10.0f;
		height = 5.0f;
		heightDamping = 2.0f;
		rotationDamping = 3.0f;
	}

	public virtual void  Start (){
		// Copies distance as it stands at Start, after inspector values are applied.
		distanceBackUp = distance;
	}

	public virtual void  LateUpdate (){
		if (!target)
			return ;
		
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// LerpAngle takes the short way across 360, so 350 to 10 passes through 0; damping 3 at 60
		// fps closes 5% of the gap per frame.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		// position is a struct, so y is changed on a copy and written back.
		Vector3 pos = transform.position;
		pos.y = currentHeight;
		transform.position = pos;
	}
}
