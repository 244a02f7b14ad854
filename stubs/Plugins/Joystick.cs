// Stand-in for the on-screen joystick of the touch-controls package: a pad (a GUITexture on the
// same object) that a touch holds; position runs -1..1 from the touch's offset to the pad's
// centre and goes back to zero on release.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public Vector2 position;
    int finger = -1;

    void Update()
    {
        Rect pad = guiTexture.screenRect;
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (finger < 0 && touch.phase == TouchPhase.Began && pad.Contains(touch.position)) finger = touch.fingerId;
            if (touch.fingerId != finger) continue;
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                finger = -1;
                position = new Vector2(0, 0);
                continue;
            }
            position = new Vector2(
                Mathf.Clamp((touch.position.x - (pad.x + pad.width / 2)) / (pad.width / 2), -1, 1),
                Mathf.Clamp((touch.position.y - (pad.y + pad.height / 2)) / (pad.height / 2), -1, 1));
        }
    }
}
