// Replaces the touch-joystick library's MovingJoystick (that library is not available): the event
// data EasyJoystick sends with On_JoystickMove and On_JoystickMoveEnd.

using UnityEngine;

public class MovingJoystick {
	/// <summary>
	/// The name of the joystick's object.
	/// </summary>
	public string joystickName;
	/// <summary>
	/// Each component from -1 to 1; length at most 1.
	/// </summary>
	public Vector2 joystickAxis;
}
