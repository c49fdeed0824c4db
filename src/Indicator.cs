using UnityEngine;

/// <summary>
/// The player's HUD settings. ModernIndicator draws the HUD; this holds what it shares and marks
/// the enemies on screen.
/// </summary>
public class Indicator : MonoBehaviour {
	public Camera[] CockpitCamera = new Camera[0];
	public bool Show = true;
	public NavMode Mode;
	public Texture2D Crosshair_in;
	public Texture2D NavTexture;
	public string[] EnemyTag = {"Enemy"};

	protected FlightSystem flight;

	// Awake, because ModernIndicator has its own Start.
	void Awake () {
		flight = GetComponent<FlightSystem>();
	}

	/// <summary>
	/// Draws NavTexture over each enemy in front of the active camera. Call it from OnGUI.
	/// </summary>
	public void DrawNavEnemy () {
		Camera cam = Camera.main;
		if(!NavTexture || !cam)
			return;
		float size = Screen.height * 0.05f;
		foreach(string enemyTag in EnemyTag){
			foreach(GameObject enemy in GameObject.FindGameObjectsWithTag(enemyTag)){
				Vector3 pos = cam.WorldToScreenPoint(enemy.transform.position);
				if(pos.z <= 0)
					continue;
				GUI.DrawTexture(new Rect(pos.x - size / 2, Screen.height - pos.y - size / 2, size, size), NavTexture);
			}
		}
	}
}
