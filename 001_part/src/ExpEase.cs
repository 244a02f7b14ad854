/*
 * Frame-rate-independent exponential approach: each call keeps exp(coeff × deltaTime) of the gap,
 * so coeff must be negative; -5 at 0.02 s keeps about 90%.
 */
using UnityEngine;

public static class ExpEase
{
	public static float Out(float current, float target, float coeff)
	{ return target - (target-current)*Mathf.Exp(coeff*Time.deltaTime); }

	public static float OutAngle(float current, float target, float coeff)
	{ return target - Mathf.DeltaAngle(current, target)*Mathf.Exp(coeff*Time.deltaTime); }

	public static Vector3 Out(Vector3 current, Vector3 target, float coeff)
	{ return Vector3.Lerp(target, current, Mathf.Exp(coeff*Time.deltaTime)); }

	public static Quaternion Out(Quaternion current, Quaternion target, float coeff)
	{ return (current==target)
		? target
		: Quaternion.Lerp(target, current, Mathf.Exp(coeff*Time.deltaTime)); }
}
