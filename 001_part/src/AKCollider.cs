/*
 * Axis-aligned box colliders stored as a center position and a size, with an overlap test between
 * two boxes and a point-inside test. Both tests compare per-axis distances from the center, so
 * rotation is ignored.
 */
using System;
using UnityEngine;

[Serializable]
public struct AKCollider
{
    public Vector3 position;
    public Vector3 boundSize;

    public AKCollider(Vector3 p, Vector3 b)
    {
        this.position = p;
        this.boundSize = b;
    }

    /// <summary>
    /// Boxes overlap when, on every axis, the distance between centers is at most half the sum of
    /// their sizes. For example, centers 3 apart on x with sizes 4 and 2 give a reach of 3, which
    /// counts as colliding because touching is included.
    /// </summary>
    public bool isCollidingWith(AKCollider other)
    {
        Vector3 distance = new Vector3(this.position.x - other.position.x, this.position.y - other.position.y, this.position.z - other.position.z);
        distance = new Vector3((distance.x >= 0) ? distance.x : -distance.x, (distance.y >= 0) ? distance.y : -distance.y, (distance.z >= 0) ? distance.z : -distance.z);
        Vector3 reach = new Vector3((this.boundSize.x + other.boundSize.x) / 2f, (this.boundSize.y + other.boundSize.y) / 2f, (this.boundSize.z + other.boundSize.z) / 2f);

        if (distance.x <= reach.x && distance.y <= reach.y && distance.z <= reach.z)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool containsPoint(Vector3 point)
    {
        // This uses the full boundSize on each side of position, so the accepted range is twice as
        // wide as the half-size reach used by isCollidingWith.
        if (point.x >= this.position.x - this.boundSize.x && point.x <= this.position.x + this.boundSize.x && point.y >= this.position.y - this.boundSize.y && point.y <= this.position.y + this.boundSize.y && point.z >= this.position.z - this.boundSize.z && point.z <= this.position.z + this.boundSize.z)
        {
            return true;
        }
        return false;
    }
}
