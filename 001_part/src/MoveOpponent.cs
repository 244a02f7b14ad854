using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Moves an opponent at random without end. Each move picks a random x in [minX, maxX] and shifts z
/// by a random variance clamped to [minZ, maxZ], then tweens there at a random speed. When the move
/// completes, it starts the next one.
/// </summary>
public class MoveOpponent : MonoBehaviour
{

    public float minX;
    public float maxX;
    public float minZ;
    public float maxZ;

    public float minZVar;
    public float maxZVar;

    private bool flagKnower = true;

    /// <summary>
    /// Static and shared. An instance with tags 10 sets it to 1 when heading toward smaller x, and
    /// 2 otherwise.
    /// </summary>
    public static int X_PositionFlag;
    private float enemyPreviousXPos;

    public int tags = -1;


    void Start()
    {
        moveRandomly();
    }

    void OnTriggerStay(Collider hit)
    {
        if (hit.gameObject.tag == "enemy")
        {
            // False while an enemy-tagged collider stays inside this trigger, and true again once
            // it exits.
            flagKnower = false;
        }
    }

    void OnTriggerExit(Collider exit)
    {
        if (exit.gameObject.tag == "enemy")
        {
            flagKnower = true;
        }
    }

    void Update()
    {
        if (tags == 10)
        {

            if (enemyPreviousXPos > gameObject.transform.position.x)
                X_PositionFlag = 1;
            else
                X_PositionFlag = 2;
        }
    }

    public void moveRandomly()
    {
        float xPos = Random.Range(minX, maxX);
        float yPos = transform.position.y;
        Vector3 nextPosition = new Vector3(xPos, yPos, (transform.position.z + Random.Range(minZVar, maxZVar)));
        // Holds the target x, so Update compares the destination with the current position.
        enemyPreviousXPos = nextPosition.x;

        if (nextPosition.z > maxZ)
            nextPosition.z = maxZ;
        if (nextPosition.z < minZ)
            nextPosition.z = minZ;

        float disToTravel = Vector3.Distance(nextPosition, transform.position);
        float vel = Random.Range(1f, 2.3f);
        // Time is distance over a speed of 1 to 2.3 units per second: 4.6 units at speed 2 takes
        // 2.3 seconds.
        float t = disToTravel / vel;


        iTween.MoveTo(gameObject, iTween.Hash("position", nextPosition, "time", t, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "moveRandomly", "oncompletetarget", this.gameObject));
    }
}
