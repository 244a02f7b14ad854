/*
 * Animates game-over results. Number 1 shows coins, 2 the score and 3 the distance. On the first
 * game-over frame each instance captures its target, and distance is written at once. The static
 * updaterNumber sequences the count-ups: the score sets it to 2, which starts the score count.
 * When that finishes, it is set to 1, starting the coin count. When the coin count finishes, it
 * returns to 0. Finishing counts can trigger a splash, a sound and a best-score badge.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class AkGameOverStats : MonoBehaviour
{
    Text textComponent;
    Vector3 ActualScale;
    int targetValue;
   
    public int number;

    public Transform bestScore;
    public Transform bestScoreParticles;

    /// <summary>
    /// Shared by every instance and reset to 0 in each Start. A value of 1 or 2 selects which
    /// counter starts next.
    /// </summary>
    public static int updaterNumber;
    public AudioClip textSound;
    public AudioClip textCompleteSound;
    public AudioClip cameraShutter;

    public Transform splashEffect;

    AudioSource source;
    // Use this for initialization
    void Start()
    {
        textComponent = (Text)transform.GetComponent(typeof(Text));
        ActualScale = transform.localScale;
        // -1 marks a target not yet captured, so a final value of 0 is captured only once.
        targetValue = -1;
        updaterNumber = 0;

        if (splashEffect != null)
            splashEffect.active = false;

        if (number == 1)
        {
            bestScore.localScale = new Vector3(0f, 0f, 0f);
            bestScoreParticles.active = false;
        }

        // Completion sounds play through GamePlay's AudioSource, and the tick sound uses its
        // commonAudioSource.
        source = (AudioSource)GamePlay.@delegate.GetComponent(typeof(AudioSource));
    }

    // Update is called once per frame
    void Update()
    {
        if (GamePlay.gameOver != 0)
        {
            // Each target is captured on the first game-over frame.
            if (number == 1 && targetValue == -1)
                targetValue = GamePlay.@delegate.coinsCollected;

            if (number == 2 && targetValue == -1)
            {
                targetValue = (int)GamePlay.score;
                updaterNumber = 2;
            }

            if (number == 3 && targetValue == -1)
            {
                targetValue = GamePlay.@delegate.distanceInMiles;
                textComponent.text = "" + targetValue + " Miles";
            }
        }

        if (updaterNumber == 1 && number == 1)
        {
            StartCoroutine(updateValue());
            // Cleared at once, so the coroutine starts only once.
            updaterNumber = 0;
        }

        if (updaterNumber == 2 && number == 2)
        {
            StartCoroutine(updateValue());
            updaterNumber = 0;
        }
    }

    public IEnumerator updateValue()
    {
        int frames = 60;

        GamePlay.@delegate.commonAudioSource.pitch = 1f;
        GamePlay.@delegate.commonAudioSource.clip = textSound;
        // The step is 1 for targets up to 60 and target/60 above that, giving about 60 ticks of 18
        // ms. For 250 the step is 4, showing 0, 4, … 248. A target of 0 gives one tick showing 0.
        for (int i = 0; i <= targetValue; i += (targetValue <= frames ? 1 : targetValue / frames))
        {
            textComponent.text = "" + i;
            // The pitch rises by 0.01 per tick, so the sound climbs as the count goes up.
            GamePlay.@delegate.commonAudioSource.pitch = GamePlay.@delegate.commonAudioSource.pitch + 0.01f;
            GamePlay.@delegate.commonAudioSource.Play();
            yield return new WaitForSeconds(18f / 1000f);
        }

        // Sets the exact value, since stepping by target/60 can stop short of it.
        textComponent.text = "" + targetValue;
        // Hands off to the next counter: the score (2) triggers coins (1), and coins set 0, which
        // ends the chain.
        updaterNumber = number - 1;
        if (number == 2 && targetValue > 0)
        {
            splashEffect.active = true;
            source.PlayOneShot(textCompleteSound);
        }

        if (number == 1)
        {
            // The coin splash fires only for more than 45 coins, while the score splash fires for
            // any positive score.
            if (targetValue > 45)
            {
                splashEffect.active = true;
                source.PlayOneShot(textCompleteSound);
            }

            if (GamePlay.isHighscoreFlag == 1)
            {
                yield return new WaitForSeconds(0.5f);
                bestScore.localScale = new Vector3(10f, 10f, 10f);
                // The badge shrinks from 10× to normal size in 0.4 seconds, and activateParticles
                // runs when it lands.
                iTween.ScaleTo(bestScore.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.4f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "activateParticles", "oncompletetarget", this.gameObject));
                source.PlayOneShot(cameraShutter);
            }
        }
    }

    public void shakeEffect()
    {

    }

    public void activateParticles()
    {
        bestScoreParticles.active = true;
    }

    public void scaleEffect(float scl)
    {
        // Pulses the text to scl times its size in 0.1 seconds, then scaleActual eases it back.
        // For example, scl 1.2 briefly makes it 20% larger.
        iTween.ScaleTo(gameObject, iTween.Hash("scale", ActualScale * scl, "time", 0.1f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "scaleActual", "oncompletetarget", this.gameObject));
    }

    public void scaleActual()
    {
        iTween.Stop(gameObject);
        iTween.ScaleTo(gameObject, iTween.Hash("scale", ActualScale, "time", 0.1f, "easetype", iTween.EaseType.easeOutBack));
    }

    public string stringIn00xxxFormat(int n)
    {
        // Pads to six digits by checking digit count through division: 42 becomes "000042", and
        // numbers with six or more digits are unchanged.
        if (n / 10 == 0)
            return "00000" + n;
        else if (n / 100 == 0)
            return "0000" + n;
        else if (n / 1000 == 0)
            return "000" + n;
        else if (n / 10000 == 0)
            return "00" + n;
        else if (n / 100000 == 0)
            return "0" + n;
        else
            return "" + n;
    }

    public string stringIn00CommaFormat(string moneyString)
    {
        // Puts a comma before the last three digits, then two-digit groups. "12345" becomes
        // "12,345" and "1234567" becomes "12,34,567". Ten-digit strings format their last nine
        // digits recursively behind the first. Strings of three or fewer, or more than ten,
        // characters come back unchanged.
        if (moneyString.Length > 3 && moneyString.Length < 6)
            moneyString = "" + moneyString.Substring(0, moneyString.Length - 3) + "," + moneyString.Substring(moneyString.Length - 3, 3);
        else if (moneyString.Length >= 6 && moneyString.Length < 8)
            moneyString = "" + moneyString.Substring(0, moneyString.Length - 5) + "," + moneyString.Substring(moneyString.Length - 5, 2) + "," + moneyString.Substring(moneyString.Length - 3, 3);
        else if (moneyString.Length >= 8 && moneyString.Length < 10)
            moneyString = "" + moneyString.Substring(0, moneyString.Length - 7) + "," + moneyString.Substring(moneyString.Length - 7, 2) + "," + moneyString.Substring(moneyString.Length - 5, 2) + "," + moneyString.Substring(moneyString.Length - 3, 3);
        else if (moneyString.Length == 10)
            moneyString = "" + moneyString.Substring(0, 1) + "," + stringIn00CommaFormat(moneyString.Substring(1));

        return moneyString;
    }
}
