using UnityEngine;

/// <summary>
/// A text label made from the label prefab (a GUIText) at a pixel position relative to the screen
/// centre.
/// </summary>
public class AKLabel
{
	public Vector2 position;
	private Transform label;

	public AKLabel(Transform labelPrefab, Vector3 labelPosition, string text, float fontSize)
	{
		// Its transform sits at the screen centre; pixelOffset carries the position.
		label = (Transform)Object.Instantiate(labelPrefab, new Vector3(0.5f, 0.5f, labelPosition.z), Quaternion.identity);
		label.guiText.text = text;
		label.guiText.fontSize = (int)fontSize;
		setPosition(labelPosition);
	}

	public void setAnchor(TextAnchor anchor)
	{
		label.guiText.anchor = anchor;
	}

	public void setAlignment(TextAlignment alignment)
	{
		label.guiText.alignment = alignment;
	}

	public void setActive(bool isActive)
	{
		label.gameObject.active = isActive;
	}

	public void setString(string text)
	{
		label.guiText.text = text;
	}

	public void setPosition(Vector2 newPosition)
	{
		position = newPosition;
		label.guiText.pixelOffset = newPosition;
	}
}
