/*
 * Sweeps this object's aim by looking every frame at a helper object that iTween keeps moving to
 * random nearby points.
 */
using UnityEngine;

[System.Serializable]
public class RotateLaser222 : MonoBehaviour
{
    GameObject target;
    Vector3 originialPosition;
    // Use this for initialization
    public virtual void Start()
    {
        target = new GameObject("trgt");
        // The point is 10 units along this object's forward direction, measured from the world
        // origin.
        target.transform.position = transform.forward * 10;
        originialPosition = target.transform.position;
        rotateRandomly();
    }
    public virtual void rotateRandomly()
    {
        // The int overload of Random.Range returns -5 to 4, so each point lies within that offset
        // of the start on x and y, with z unchanged.
        float x = originialPosition.x + Random.Range(-5, 5);
        float y = originialPosition.y + Random.Range(-5, 5);
        Vector3 newPos = new Vector3(x, y, target.transform.position.z);
        float dist = Vector3.Distance(newPos, target.transform.position);
        // This sets a speed of 2 units per second, so a 6 unit jump takes 3 seconds.
        float time = dist / 2;
        iTween.MoveTo(target, iTween.Hash("position", newPos, "time", time, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "rotateRandomly", "oncompletetarget", gameObject));
    }

    // Update is called once per frame
    public virtual void Update()
    {
        transform.LookAt(target.transform);
    }
}
