using UnityEngine;



/// <summary>
/// Screen alignment locations.
/// </summary>
public enum Alignment
{
    /// <summary>
    /// None is the first member, so it is the default value.
    /// </summary>
    None,
    LeftTop,
    RightTop,
    LeftBot,
    RightBot,
    MiddleTop,
    MiddleBot
}
