using UnityEngine;

/// <summary>
/// Adding this component also adds a PlayerManager to the same object.
/// </summary>
[RequireComponent(typeof(PlayerManager))]	// The character controller does the actual work of controlling the plane

public class Plane_Player : MonoBehaviour
{
    void Start()
    {
    }
    void Update()
    {
    }
}
