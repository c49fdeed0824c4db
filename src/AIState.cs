using UnityEngine;

/// <summary>
/// States of the fighter AI.
/// </summary>
public enum AIState
{
    /// <summary>
    /// Idle is the first member, so it is the default value.
    /// </summary>
    Idle,
    Patrol,
    Attacking,
    TurnPosition

}
