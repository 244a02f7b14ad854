/*
 * Holds the camera on a circle of radius distance in the y-z plane, with the static zCor shared by
 * all instances setting its depth; each frame it eases toward that point and faces the target.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollowCopy : MonoBehaviour {

	public Transform target;
	public int distance;

	public float heightDamping;
	public float rotationDamping;
	[System.NonSerialized]
	public static float zCor = 10.0f;
	public SmoothFollowCopy (){
		distance = 13;
		heightDamping = 2.0f;
		rotationDamping = 3.0f;
	}

	public virtual void  LateUpdate (){
		if (!target)
			return ;
		
		if (zCor < 0.5f) {
			zCor = 0.5f;
		}
		// Clamping zCor between 0.5 and 98% of distance keeps the square root's argument positive;
		// with distance 13 and zCor 10 the height is sqrt(169 - 100), about 8.31.
		if (zCor > distance * 0.98f) {
			zCor = distance * 0.98f;
		}
		float yComp = Mathf.Sqrt ((distance * distance) - (zCor * zCor));
		// Set the position of the camera on the x-z plane to:
		transform.position = Vector3.Lerp (transform.position, new Vector3 (transform.position.x, yComp, -zCor), GamePlay.deltaTimeBackUp);

		// Always look at the target
		transform.LookAt (target);
	}
}
