using UnityEngine;


/// <summary>
/// Types of weapon fire.
/// </summary>
public enum F3DFXType
{
	/// <summary>
	/// Vulcan is the first member, so it is the default value.
	/// </summary>
	Vulcan,
	SoloGun,
	Sniper,
	ShotGun,
	Seeker,
	RailGun,
	PlasmaGun,
	PlasmaBeam,
	PlasmaBeamHeavy,
	LightningGun,
	FlameRed,
	LaserImpulse

}
