// Replaces the touch-joystick library's EasyJoystick (that library is not available): a small
// on-screen joystick. A touch that begins inside the zone drives it until the finger lifts.

using UnityEngine;

public class EasyJoystick : MonoBehaviour {
	/// <summary>
	/// Centre of the zone, in screen pixels from the bottom left.
	/// </summary>
	public Vector2 joystickPosition = new Vector2(150, 150);
	public float zoneRadius = 100;
	/// <summary>
	/// Radius of the thumb drawn under the finger.
	/// </summary>
	public float TouchSize = 50;
	public float deadZone = 10;
	public bool enable = true;
	/// <summary>
	/// Gets On_JoystickMove and On_JoystickMoveEnd.
	/// </summary>
	public GameObject receiver;
	public Texture2D areaTexture;
	public Texture2D touchTexture;

	int finger = -1;
	Vector2 thumb;
	MovingJoystick move = new MovingJoystick();

	void Update () {
		if(!enable){
			Release();
			return;
		}

		bool held = false;
		foreach(Touch touch in Input.touches){
			if(finger < 0 && touch.phase == TouchPhase.Began && (touch.position - joystickPosition).magnitude <= zoneRadius)
				finger = touch.fingerId;
			if(touch.fingerId != finger)
				continue;
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				break;
			held = true;

			thumb = touch.position - joystickPosition;
			if(thumb.magnitude > zoneRadius)
				thumb = thumb.normalized * zoneRadius;
			Send("On_JoystickMove", thumb.magnitude <= deadZone ? Vector2.zero : thumb / zoneRadius);
		}
		if(!held)
			Release();
	}

	void Release () {
		if(finger < 0)
			return;
		finger = -1;
		thumb = Vector2.zero;
		Send("On_JoystickMoveEnd", Vector2.zero);
	}

	void Send (string message, Vector2 axis) {
		move.joystickName = gameObject.name;
		move.joystickAxis = axis;
		if(receiver)
			receiver.SendMessage(message, move);
	}

	void OnGUI () {
		if(!enable)
			return;
		float x = joystickPosition.x;
		float y = Screen.height - joystickPosition.y;
		if(areaTexture)
			GUI.DrawTexture(new Rect(x - zoneRadius, y - zoneRadius, zoneRadius * 2, zoneRadius * 2), areaTexture);
		if(touchTexture)
			GUI.DrawTexture(new Rect(x + thumb.x - TouchSize, y - thumb.y - TouchSize, TouchSize * 2, TouchSize * 2), touchTexture);
	}
}
