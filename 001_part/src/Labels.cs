/*
 * Declares an empty serializable MonoBehaviour with no fields or behavior.
 */
using System;
using UnityEngine;

[Serializable]
public class Labels : MonoBehaviour
{
}
