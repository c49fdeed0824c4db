// This enum determines how the spacetime effect visualizes the gravity
public enum SgtSpacetimeEffect
{
    // Pinch the points towards the focal point
    Pinch,

    // Offset the points towards the focal point, then clamp in the direction of the camera
    Offset
}
