/*
 * Moves the object one unit along its local negative z on each Jump press.
 */
using UnityEngine;

[System.Serializable]
public class TesterScript : MonoBehaviour {

	public virtual void  Start (){
	}

	public virtual void  Update (){
		if (Input.GetButtonDown ("Jump")) {
			transform.Translate (-(Vector3.forward));
		}
	}
}
