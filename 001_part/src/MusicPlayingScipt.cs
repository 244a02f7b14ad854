/*
 * Keeps one persistent background-music player that plays or stops a looping clip when
 * targetMusicFlag changes. Other code sets targetMusicFlag and isMusicOn, and Update compares the
 * flags each frame and acts only on changes.
 */
using UnityEngine;

[System.Serializable]
public class MusicPlayingScipt : MonoBehaviour
{
    public AudioClip bgMusic;
    AudioSource backgroungMusic;
    public static string currentMusicFlag;
    public static string targetMusicFlag;
    public static int isMusicOn;
    public static bool isCreated;
    public virtual void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);

        #region
        // Copies made when a scene reloads are destroyed, which leaves the first player running.
        if (isCreated == true)
            Destroy(transform.gameObject);
        isCreated = true;
        #endregion
    }


    // Use this for initialization
    public virtual void Start()
    {
        isMusicOn = PlayerPrefs.GetInt("option3");
        backgroungMusic = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        backgroungMusic.loop = true;
        backgroungMusic.playOnAwake = true;
        backgroungMusic.clip = bgMusic;
        backgroungMusic.volume = 0.7f;
        backgroungMusic.pitch = 1f;
        backgroungMusic.rolloffMode = AudioRolloffMode.Linear;
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Only the values menu and game act on the clip; any other value is just recorded.
        if (isMusicOn == 1 && currentMusicFlag != targetMusicFlag)
        {
            if (targetMusicFlag == "menu")
                backgroungMusic.Play();
            if (targetMusicFlag == "game")
                backgroungMusic.Stop();
            currentMusicFlag = targetMusicFlag;
        }
        if (isMusicOn == 2 && (backgroungMusic.isPlaying == true))
        {
            backgroungMusic.Stop();
            // Clearing the flag makes it differ from a nonempty target again, so the play or stop
            // is applied again once isMusicOn returns to 1.
            currentMusicFlag = string.Empty;
        }


    }
}
