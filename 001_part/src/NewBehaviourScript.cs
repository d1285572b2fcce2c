/*
 * A Unity component whose Start, Update and Main methods are empty virtual placeholders.
 */
using UnityEngine;
using System;
using UnityEngine.Serialization;

[Serializable]
public class NewBehaviourScript : MonoBehaviour
{
public virtual void Start ()
{
}

public virtual void Update ()
{
}

public virtual void Main ()
{
}
}
