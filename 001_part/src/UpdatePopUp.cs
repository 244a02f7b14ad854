/*
 * Hides the object by scaling it to zero while AkPriceUpdater.possibleUpgrades is zero, otherwise
 * restores the scale recorded in Start.
 */
using UnityEngine;

[System.Serializable]
public class UpdatePopUp : MonoBehaviour {

	private Vector3 actualScale;

	public virtual void  Start (){
		actualScale = transform.localScale;
	}

	public virtual void  LateUpdate (){
		if (AkPriceUpdater.possibleUpgrades == 0) {
			transform.localScale = new Vector3 (0.0f, 0.0f, 0.0f);
		} else {
			transform.localScale = actualScale;
		}
	}
}
