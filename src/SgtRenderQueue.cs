/// <summary>This enum defines the rendering order of some geometry in your scene. This can be helpful if you need to combine camera effects that use masks to determine how a certain effect should be visible, such as fog and lighting.
///
/// Notes:
/// Use standard queue for anything in front of the planet (e.g. spaceships).
/// Use atmosphere queue for the atmosphere, rings, clouds, shadow receivers, etc.
/// Use ground queue for things on the ground.</summary>
public enum SgtRenderQueue
{
    /// <summary>This is rendered before most other things.</summary>
    Background = 1000,

    /// <summary>This is rendered after background stuff.</summary>
    Geometry = 2000,

    /// <summary>This is rendered after geometry stuff.</summary>
    AlphaTest = 2450,

    /// <summary>This is rendered after alpha test stuff (e.g. atmospheres, clouds, etc).</summary>
    Transparent = 3000,

    /// <summary>This is rendered after transparent stuff (e.g. GUI).</summary>
    Overlay = 4000
}
