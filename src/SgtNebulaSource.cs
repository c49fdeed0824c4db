/// <summary>
/// Sources of nebula data
/// </summary>
public enum SgtNebulaSource
{
    /// <summary>
    /// None is the first member, so it is the default value.
    /// </summary>
    None,
    Red,
    Green,
    Blue,
    Alpha,
    AverageRgb,
    MinRgb,
    MaxRgb
}
