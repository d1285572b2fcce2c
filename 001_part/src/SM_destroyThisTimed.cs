/*
 * Removes its own game object a set number of seconds after Start runs.
 */
using UnityEngine;
using System;
using UnityEngine.Serialization;

[Serializable]
public class SM_destroyThisTimed : MonoBehaviour
{
public float destroyTime = 5;

public virtual void Start() 
{
    // destroyTime is read only here, so changing it after Start has no effect.
    Destroy(gameObject, destroyTime);
}

public virtual void Update () 
{
}

public virtual void Main () 
{

}
}
