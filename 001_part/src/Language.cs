/*
 * Keeps one persistent object that builds a static table of button and label textures for the
 * saved language. Awake reads the language index from PlayerPrefs, copies that entry from each of
 * the 46 per-language arrays into finalButtonTextures, then clears the arrays. Other code reads
 * the table through the static field and asks for a switch by setting targetLanguage. Update then
 * saves the new index and destroys this object, releasing the isCreated guard so that a later
 * instance can build a fresh table.
 */
using UnityEngine;
[System.Serializable]
public class Language : MonoBehaviour
{
    /// <summary>
    /// currentLanguage and targetLanguage both start at the saved index, and Update treats any
    /// difference between them as a request to change language.
    /// </summary>
    public static int currentLanguage;
    public static int targetLanguage;
    /// <summary>
    /// Shared across instances: true while a surviving Language object owns finalButtonTextures, so
    /// any later copy destroys itself in Awake.
    /// </summary>
    public static bool isCreated;
    public static int buttonsCount;
    /// <summary>
    /// Each array holds one texture per language, indexed by the saved language number; Awake reads
    /// index selectedLanguage and clears indices 0 to 7, so every array needs at least eight
    /// entries.
    /// </summary>
    public Texture2D[] _00_Language;
    public Texture2D[] _01_Play;
    public Texture2D[] _02_Options;
    public Texture2D[] _03_Highscore;
    public Texture2D[] _04_Tilt;
    public Texture2D[] _05_Auto;
    public Texture2D[] _06_Manual;
    public Texture2D[] _07_Touch;
    public Texture2D[] _08_Back;
    public Texture2D[] _09_Menu;
    public Texture2D[] _10_Paint;
    public Texture2D[] _11_Tyres;
    public Texture2D[] _12_Upgrade;
    public Texture2D[] _13_Speed;
    public Texture2D[] _14_Handling;
    public Texture2D[] _15_Braking;
    public Texture2D[] _16_Buy;
    public Texture2D[] _17_Cancel;
    public Texture2D[] _18_Getcoins;
    public Texture2D[] _19_Mainmenu;
    public Texture2D[] _20_Garage;
    public Texture2D[] _21_Playagain;
    public Texture2D[] _22_Restart;
    public Texture2D[] _23_Resume;
    public Texture2D[] _24_On;
    public Texture2D[] _25_Off;
    public Texture2D[] _26_PlayNext;
    public Texture2D[] _27_Ok;
    public Texture2D[] _28_LabelsBg;
    public Texture2D[] _29_YourScore;
    public Texture2D[] _30_TotalDistance;
    public Texture2D[] _31_KeepAbove100;
    public Texture2D[] _32_CloseOvertakes;
    public Texture2D[] _33_TotalCash;
    public Texture2D[] _34_UnlockCar;
    public Texture2D[] _35_UnlockPaint;
    public Texture2D[] _36_UnlockTyre;
    public Texture2D[] _37_UnlockSpeed;
    public Texture2D[] _38_UnlockHandle;
    public Texture2D[] _39_UnlockBraking;
    public Texture2D[] _40_UnlockTheme;
    public Texture2D[] _41_UnlockCash;
    public Texture2D[] _42_UpgradeBars;
    public Texture2D[] _43_OptionScreen;
    public Texture2D[] _44_BestScore;
    public Texture2D[] _45_Play;
    int languagesCount;
    int selectedLanguage;
    /// <summary>
    /// Built in Awake with buttonsCount + 5 = 50 slots, of which indices 0 to 45 are filled in
    /// field order and the last four stay null.
    /// </summary>
    public static Texture2D[] finalButtonTextures;
    /// <summary>
    /// Runs on every instance, including duplicates, so the static language indices are refreshed
    /// from PlayerPrefs before the duplicate check.
    /// </summary>
    public virtual void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
        buttonsCount = 45;
        // Defaults to 0 when no language has been saved.
        selectedLanguage = PlayerPrefs.GetInt("mylanguage", 0);
        currentLanguage = selectedLanguage;
        targetLanguage = selectedLanguage;

        // isCreated stays true from the first instance, so copies created when a scene reloads are
        // removed and the existing table is kept.
        if (isCreated == true)
            Destroy(transform.gameObject);
        else
        {
            isCreated = true;
            finalButtonTextures = new Texture2D[buttonsCount + 5];
            // The slot number matches the prefix of each field name, e.g. _12_Upgrade goes to slot
            // 12.
            finalButtonTextures[0] = _00_Language[selectedLanguage];
            finalButtonTextures[1] = _01_Play[selectedLanguage];
            finalButtonTextures[2] = _02_Options[selectedLanguage];
            finalButtonTextures[3] = _03_Highscore[selectedLanguage];
            finalButtonTextures[4] = _04_Tilt[selectedLanguage];
            finalButtonTextures[5] = _05_Auto[selectedLanguage];
            finalButtonTextures[6] = _06_Manual[selectedLanguage];
            finalButtonTextures[7] = _07_Touch[selectedLanguage];
            finalButtonTextures[8] = _08_Back[selectedLanguage];
            finalButtonTextures[9] = _09_Menu[selectedLanguage];
            finalButtonTextures[10] = _10_Paint[selectedLanguage];
            finalButtonTextures[11] = _11_Tyres[selectedLanguage];
            finalButtonTextures[12] = _12_Upgrade[selectedLanguage];
            finalButtonTextures[13] = _13_Speed[selectedLanguage];
            finalButtonTextures[14] = _14_Handling[selectedLanguage];
            finalButtonTextures[15] = _15_Braking[selectedLanguage];
            finalButtonTextures[16] = _16_Buy[selectedLanguage];
            finalButtonTextures[17] = _17_Cancel[selectedLanguage];
            finalButtonTextures[18] = _18_Getcoins[selectedLanguage];
            finalButtonTextures[19] = _19_Mainmenu[selectedLanguage];
            finalButtonTextures[20] = _20_Garage[selectedLanguage];
            finalButtonTextures[21] = _21_Playagain[selectedLanguage];
            finalButtonTextures[22] = _22_Restart[selectedLanguage];
            finalButtonTextures[23] = _23_Resume[selectedLanguage];
            finalButtonTextures[24] = _24_On[selectedLanguage];
            finalButtonTextures[25] = _25_Off[selectedLanguage];
            finalButtonTextures[26] = _26_PlayNext[selectedLanguage];
            finalButtonTextures[27] = _27_Ok[selectedLanguage];
            finalButtonTextures[28] = _28_LabelsBg[selectedLanguage];
            finalButtonTextures[29] = _29_YourScore[selectedLanguage];
            finalButtonTextures[30] = _30_TotalDistance[selectedLanguage];
            finalButtonTextures[31] = _31_KeepAbove100[selectedLanguage];
            finalButtonTextures[32] = _32_CloseOvertakes[selectedLanguage];
            finalButtonTextures[33] = _33_TotalCash[selectedLanguage];
            finalButtonTextures[34] = _34_UnlockCar[selectedLanguage];
            finalButtonTextures[35] = _35_UnlockPaint[selectedLanguage];
            finalButtonTextures[36] = _36_UnlockTyre[selectedLanguage];
            finalButtonTextures[37] = _37_UnlockSpeed[selectedLanguage];
            finalButtonTextures[38] = _38_UnlockHandle[selectedLanguage];
            finalButtonTextures[39] = _39_UnlockBraking[selectedLanguage];
            finalButtonTextures[40] = _40_UnlockTheme[selectedLanguage];
            finalButtonTextures[41] = _41_UnlockCash[selectedLanguage];
            finalButtonTextures[42] = _42_UpgradeBars[selectedLanguage];
            finalButtonTextures[43] = _43_OptionScreen[selectedLanguage];
            finalButtonTextures[44] = _44_BestScore[selectedLanguage];
            finalButtonTextures[45] = _45_Play[selectedLanguage];

            // After the copy, this component's arrays no longer point at any texture, and the
            // chosen ones are reachable only through finalButtonTextures. A rebuild for another
            // language therefore needs a fresh instance with its serialized arrays.
            for (int i = 0; i <= 7; i++)
            {
                _00_Language[i] = null;
                _01_Play[i] = null;
                _02_Options[i] = null;
                _03_Highscore[i] = null;
                _04_Tilt[i] = null;
                _05_Auto[i] = null;
                _06_Manual[i] = null;
                _07_Touch[i] = null;
                _08_Back[i] = null;
                _09_Menu[i] = null;
                _10_Paint[i] = null;
                _11_Tyres[i] = null;
                _12_Upgrade[i] = null;
                _13_Speed[i] = null;
                _14_Handling[i] = null;
                _15_Braking[i] = null;
                _16_Buy[i] = null;
                _17_Cancel[i] = null;
                _18_Getcoins[i] = null;
                _19_Mainmenu[i] = null;
                _20_Garage[i] = null;
                _21_Playagain[i] = null;
                _22_Restart[i] = null;
                _23_Resume[i] = null;
                _24_On[i] = null;
                _25_Off[i] = null;
                _26_PlayNext[i] = null;
                _27_Ok[i] = null;
                _28_LabelsBg[i] = null;
                _29_YourScore[i] = null;
                _30_TotalDistance[i] = null;
                _31_KeepAbove100[i] = null;
                _32_CloseOvertakes[i] = null;
                _33_TotalCash[i] = null;
                _34_UnlockCar[i] = null;
                _35_UnlockPaint[i] = null;
                _36_UnlockTyre[i] = null;
                _37_UnlockSpeed[i] = null;
                _38_UnlockHandle[i] = null;
                _39_UnlockBraking[i] = null;
                _40_UnlockTheme[i] = null;
                _41_UnlockCash[i] = null;
                _42_UpgradeBars[i] = null;
                _43_OptionScreen[i] = null;
                _44_BestScore[i] = null;
                _45_Play[i] = null;
            }
        }
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        // Within this class both indices are only ever set equal, so a mismatch comes from a write
        // to targetLanguage elsewhere.
        if (currentLanguage != targetLanguage)
        {
            Destroy(transform.gameObject);
            // Releasing the guard lets the next Language instance to wake build the table instead
            // of destroying itself; until then finalButtonTextures still holds the old language's
            // textures.
            isCreated = false;
            // Saving before that instance wakes means its Awake reads the new index.
            PlayerPrefs.SetInt("mylanguage", targetLanguage);

            currentLanguage = targetLanguage;
        }
    }
}
