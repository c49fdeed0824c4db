using UnityEngine;

/// <summary>
/// The player's radar, at the bottom centre of the screen: enemies and friends within Range,
/// placed as seen from above the player's heading (ahead is up).
/// </summary>
public class RadarSystem : MonoBehaviour {
	/// <summary>
	/// ModernIndicator turns it on in the cockpit view only.
	/// </summary>
	public static bool show_radar;
	public Texture2D RadarFrame, EnemyDot, FriendDot;
	public float Range = 3000;
	public float Size = 200;

	void OnGUI () {
		if(!show_radar)
			return;
		Rect frame = new Rect((Screen.width - Size) / 2, Screen.height - Size, Size, Size);
		if(RadarFrame)
			GUI.DrawTexture(frame, RadarFrame);
		DrawDots("Enemy", EnemyDot, frame);
		DrawDots("Friend", FriendDot, frame);
	}

	void DrawDots (string dotTag, Texture2D dot, Rect frame) {
		if(!dot)
			return;
		float dotSize = Size * 0.05f;
		Quaternion heading = Quaternion.Inverse(transform.rotation);
		foreach(GameObject other in GameObject.FindGameObjectsWithTag(dotTag)){
			Vector3 offset = heading * (other.transform.position - transform.position);
			if(offset.magnitude > Range)
				continue;
			float x = frame.x + Size / 2 + offset.x / Range * Size / 2;
			float y = frame.y + Size / 2 - offset.z / Range * Size / 2;
			GUI.DrawTexture(new Rect(x - dotSize / 2, y - dotSize / 2, dotSize, dotSize), dot);
		}
	}
}
