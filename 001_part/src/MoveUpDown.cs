/*
 * Bobs this object up and down without end: each iTween move of dy over 2 seconds calls the
 * opposite move when it completes, passing the same transform along.
 */
using UnityEngine;
[System.Serializable]
public class MoveUpDown : MonoBehaviour
{

    public float dy;
    // Use this for initialization
    public virtual void Start()
    {
        // A dy left at 0 takes the default 2.5 before the first rise.
        if (dy == 0)
            dy = 2.5f;
        moveUp(transform);
    }
    public virtual void moveUp(Transform tr)
    {
        // The goal comes from the position when the tween starts, so with dy 2.5 from y = 0 the
        // object rises to 2.5, then moveDown returns it to 0.
        iTween.MoveTo(tr.gameObject, iTween.Hash("position", new Vector3(tr.position.x, tr.position.y + dy, tr.position.z), "time", 2, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "moveDown", "oncompletetarget", gameObject, "oncompleteparams", tr));
    }
    public virtual void moveDown(Transform tr)
    {
        iTween.MoveTo(tr.gameObject, iTween.Hash("position", new Vector3(tr.position.x, tr.position.y - dy, tr.position.z), "time", 2, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "moveUp", "oncompletetarget", gameObject, "oncompleteparams", tr));
    }
}
