using UnityEngine;

/// <summary>
/// Adding this component also adds an AIController to the same object.
/// </summary>
[RequireComponent(typeof(AIController))]	// The character controller does the actual work of controlling the plane

public class Plane_AI : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
