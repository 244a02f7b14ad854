/*
 * A serializable holder for one int, one float and one string.
 */
using System;

[Serializable]
public class MyData
{
    public int i;

    public float j;

    public string k;
}
