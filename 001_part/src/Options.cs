/*
 * Runs the options screen's frame transition. Start slides the two frames out to x = 1 and x = -1.
 * A nonzero static navigate value later slides them back to 0, and a scene loads when the right
 * frame's tween ends. Sound follows the option4 preference, and a value of 2 mutes it.
 */
using UnityEngine;
[System.Serializable]
public class Options : MonoBehaviour
{
    public GUITexture frameRight, frameLeft;

    public static int navigate;
    public static int navigateBackUp;
    public AudioClip closeSound;
    // Use this for initialization
    public virtual void Start()
    {
        if (PlayerPrefs.GetInt("option4") == 2)
            audio.volume = 0;
        Application.targetFrameRate = 60;
        audio.PlayOneShot(closeSound);
        iTween.MoveTo(frameRight.gameObject, iTween.Hash("position", new Vector3(1, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.easeInSine, "time", 0.5f));
        iTween.MoveTo(frameLeft.gameObject, iTween.Hash("position", new Vector3(-1, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.easeInSine, "time", 0.5f));
    }
    public virtual void navigatenow()
    {
        // 1 loads Menu and 2 loads VehicleSelection; any other value loads nothing.
        if (navigateBackUp == 1)
        {
            Application.LoadLevel("Menu");
            navigateBackUp = 0;
        }
        if (navigateBackUp == 2)
        {
            Application.LoadLevel("VehicleSelection");
            navigateBackUp = 0;
        }
    }
    public virtual void checkNavigationButtons()
    {
        if (navigate != 0)
        {
            navigateBackUp = navigate;
            // Clearing navigate makes each request start the closing animation once, and the
            // choice waits in navigateBackUp until navigatenow runs.
            navigate = 0;
            if (PlayerPrefs.GetInt("option4") == 1)
                audio.volume = 1;
            if (PlayerPrefs.GetInt("option4") == 2)
                audio.volume = 0;
            audio.PlayOneShot(closeSound);
            // Only this tween has an oncomplete, so the scene loads when the right frame finishes.
            iTween.MoveTo(frameRight.gameObject, iTween.Hash("position", new Vector3(0, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.easeInSine, "time", 0.3f, "oncompletetarget", gameObject, "oncomplete", "navigatenow"));
            iTween.MoveTo(frameLeft.gameObject, iTween.Hash("position", new Vector3(0, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.easeInSine, "time", 0.3f));
        }
    }
    // Update is called once per frame
    public virtual void Update()
    {
        checkNavigationButtons();
    }
}
