/*
 * Turns this object to face the player's body only about the vertical axis, while the game is
 * unpaused and BossManager.isLaunched is above 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class LookAtTartget_XZ : MonoBehaviour
{

    public Transform target;
    int status;
    GameObject lowerTarget;
    // Use this for initialization
    public virtual IEnumerator Start()
    {
        status = 0;
        lowerTarget = new GameObject("lowerTargetUnderPlayer");
        // target stays null for the first half second, and Update skips turning until it is set.
        yield return new WaitForSeconds(0.5f);
        target = GamePlay.player.body;
    }
    // Update is called once per frame
    public virtual void Update()
    {
        if (GamePlay.isPaused == 0 && BossManager.isLaunched > 0 && target != null)
        {
            // Copying this object's own height onto the helper keeps LookAt from tilting up or
            // down.
            lowerTarget.transform.position = new Vector3(target.position.x, transform.position.y, target.position.z);
            transform.LookAt(lowerTarget.transform);
        }
    }
}
