using UnityEngine;

/// <summary>
/// On each car: shows the paint and tyre textures numbered by targetTexture and targetTyre (from
/// 1) on the car's body and tyre renderers.
/// </summary>
[System.Serializable]
public class VehicleTextureLinks : MonoBehaviour
{
	public int targetTexture = 1;
	public int targetTyre = 1;
	public Texture[] paintTextures;
	public Texture[] tyreTextures;
	public Renderer[] bodyRenderers;
	public Renderer[] tyreRenderers;

	public virtual void Update()
	{
		foreach (Renderer body in bodyRenderers)
			body.material.mainTexture = paintTextures[targetTexture - 1];
		foreach (Renderer tyre in tyreRenderers)
			tyre.material.mainTexture = tyreTextures[targetTyre - 1];
	}
}
