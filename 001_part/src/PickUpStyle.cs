/*
 * Declares two serializable choices, Replace and Add; Replace, being zero, is the default.
 */
using UnityEngine;
using System;
using UnityEngine.Serialization;

[Serializable]
public enum PickUpStyle
{
Replace,
Add
}
