/*
 * Sweeps a shine back and forth in an endless loop. The object starts at the left end of a band
 * centred on its original x and waits shineDelay. It then tweens right over shineDuration, tweens
 * back left, and waits the duration plus the delay before repeating.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class AkMaskEffect : MonoBehaviour
{
    Vector3 actualPosition;
    public float shineDelay;
    public float shineDuration;
    public float shineAreaWidth;

    IEnumerator Start()
    {
        actualPosition = transform.position;
        // Scales the band from a 1024-pixel reference width: 200 on a screen 2048 wide becomes
        // 400.
        shineAreaWidth = shineAreaWidth * Screen.width / 1024f;
        transform.position = new Vector3(actualPosition.x - shineAreaWidth / 2f, transform.position.y, transform.position.z);

        yield return new WaitForSeconds(shineDelay);

        moveRight();
    }

    public void moveRight()
    {
        // Snaps to the left end first, so each sweep starts from the same place.
        transform.position = new Vector3(actualPosition.x - shineAreaWidth / 2f, transform.position.y, transform.position.z);

        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(actualPosition.x + shineAreaWidth / 2f, transform.position.y, transform.position.z), "time", shineDuration, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "moveLeft", "oncompletetarget", this.gameObject));
    }

    public IEnumerator moveLeft()
    {

        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(actualPosition.x - shineAreaWidth / 2f, transform.position.y, transform.position.z), "time", shineDuration, "easetype", iTween.EaseType.easeInOutSine));

        // Waits out the left move and then the delay before the next sweep.
        yield return new WaitForSeconds(shineDuration + shineDelay);

        moveRight();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
