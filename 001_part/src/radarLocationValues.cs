/*
 * Lists nine positions on a three-by-three grid, row by row, plus custom.
 */
using UnityEngine;
using System;
using UnityEngine.Serialization;

[Serializable]
public enum radarLocationValues
{
topLeft,
topCenter,
topRight,
middleLeft,
middleCenter,
middleRight,
bottomLeft,
bottomCenter,
bottomRight,
custom
}
