/*
 * Names how a camera target moves: static, moving or flying.
 */
using UnityEngine;

public enum TargetBehavior
{
    Static,
    Moving,
    Flying
}
