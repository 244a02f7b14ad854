using UnityEngine;

/// <summary>
/// The boost bar: GamePlay sets percentage each frame, and the bar's width follows it.
/// </summary>
[System.Serializable]
public class BoostScale : MonoBehaviour
{
	public static float percentage;
	private Vector3 actualScale;

	public virtual void Start()
	{
		actualScale = transform.localScale;
	}

	public virtual void Update()
	{
		transform.localScale = new Vector3(actualScale.x * percentage / 100, actualScale.y, actualScale.z);
	}
}
