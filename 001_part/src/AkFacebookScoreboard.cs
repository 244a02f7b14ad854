/*
 * Shows the current score in scoreText each frame while the game is not paused. Start only caches
 * references and resets counters, and Update does the display work.
 */
using UnityEngine;
using UnityEngine.UI;

public class AkFacebookScoreboard : MonoBehaviour
{
    public RawImage profilePic;
    public Transform seperaterLine;
    public Transform scoreText;
    Texture[] profilePicTextures;

    RectTransform seperaterLineTransform;
    Vector3 ActualScale;
    Vector3 ActualPosition;
    Vector2 ActualSize;

    int isOnScreen;
    Text textComponent;

    int pauseStart;

    RectTransform rectTransform;
    // Use this for initialization
    void Start()
    {
        seperaterLineTransform = (RectTransform)seperaterLine;
        rectTransform = (RectTransform)transform;
        textComponent = (Text)scoreText.GetComponent(typeof(Text));
        ActualSize = seperaterLineTransform.sizeDelta;
        ActualPosition = transform.position;
        isOnScreen = 0;
        pauseStart = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // The cast truncates the score, so 12.9 shows as 12, and the text freezes at its last
        // value while paused.
        if (GamePlay.isPaused == 0)
            textComponent.text = "" + (int)GamePlay.score;
    }
}
