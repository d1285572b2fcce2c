/*
 * Declares three axis choices with explicit values; MouseXAndY, being zero, is the default.
 */
using UnityEngine;
using System;
using UnityEngine.Serialization;

[Serializable]
public enum RotationAxes
{
        MouseXAndY = 0,
        MouseX = 1,
        MouseY = 2
}
