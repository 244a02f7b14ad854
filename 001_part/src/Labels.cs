using System;
using UnityEngine;

/// <summary>
/// Has no fields and an empty Main, so adds no behaviour.
/// </summary>
[Serializable]
public class Labels : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
