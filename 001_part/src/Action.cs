/*
 * Declares three stance values that Unity can serialize; Stand is the default.
 */
using UnityEngine;
using System;
using UnityEngine.Serialization;

[Serializable]
public enum Action
{
Stand,
Crouch,
Prone,
}
