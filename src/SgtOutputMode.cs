/// <summary>This enum defines the color output mode of a shader.</summary>
public enum SgtOutputMode
{
    /// <summary>Colors aren't adjusted.</summary>
    Linear = 0,

    /// <summary>Colors are logarithmically compressed in the shader.</summary>
    Logarithmic = 1,
}
