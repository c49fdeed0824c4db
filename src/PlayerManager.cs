/*
 * Requires the components a player ship needs and, at Start, registers each non-null cockpit
 * camera from the Indicator with the scene's FlightView.
 */
using UnityEngine;

[RequireComponent(typeof(PlayerController))]
[RequireComponent(typeof(Indicator))]
[RequireComponent(typeof(RadarSystem))]
[RequireComponent(typeof(PlayerDead))]

public class PlayerManager : MonoBehaviour 
{
	[HideInInspector] public PlayerController 	PlayerControl;
	[HideInInspector] public	Indicator			Indicate;

	/// <summary>
	/// Awake fills these references before any Start runs, so other components can read
	/// PlayerControl and Indicate from their own Start.
	/// </summary>
	void Awake () 
	{
		Indicate	= GetComponent<Indicator>();
		PlayerControl	= GetComponent<PlayerController>();
	}
    
	// Use this for initialization
	void Start () 
	{
		FlightView	View	= FlightView.FindObjectOfType<FlightView>();
		if(Indicate.CockpitCamera.Length > 0)
		{
			for (int i =0;i<Indicate.CockpitCamera.Length;i++)
			{
				if(Indicate.CockpitCamera[i] != null)
				{
					View.AddCamera(Indicate.CockpitCamera[i].gameObject);
				}
			}
		}
	}
    
	// Update is called once per frame
	void Update () 
	{	
	}
    
}
