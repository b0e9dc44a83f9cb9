/*
 * Serializable data that pairs one path point position with a Delay value.
 */
using System;
using UnityEngine;

[Serializable]
public class PathMovementElement
{
    public Vector3 PathElementPosition;
    public float Delay;
}
