/*
 * Declares four serializable values; None is zero and the default for unset fields.
 */
using UnityEngine;
using System;
using UnityEngine.Serialization;

[Serializable]
public enum FPSMovementTransferOnJump
{
None,
InitTransfer,
PermaTransfer,
PermaLocked
}
