/*
 * Serializable layer entry: a transform, its move factor and a hidden starting position.
 */
using System;
using UnityEngine;

[Serializable]
public class SceneLayerData
{
    public Transform layer;

    public float moveFactor;

    [HideInInspector]
    public Vector3 initialLayerPos;
}
