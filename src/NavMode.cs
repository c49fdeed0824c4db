using UnityEngine;

/// <summary>
/// View modes.
/// </summary>
public enum NavMode
{
    /// <summary>
    /// Third is the first member, so it is the default value.
    /// </summary>
    Third,
    Cockpit,
    None
}
