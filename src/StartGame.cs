using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene behind a loading screen. MenuStart and TouchEvent find it on their own object.
/// </summary>
public class StartGame : MonoBehaviour {
	string title;
	string message;
	bool loading;

	/// <summary>
	/// Starts the mission.
	/// </summary>
	public void LoadMission (string title, string message) {
		Load("Modern", title, message);
	}

	public void callmenu (string scene, string message) {
		Load(scene, "", message);
	}

	void Load (string scene, string title, string message) {
		this.title = title;
		this.message = message;
		loading = true;
		// The load happens at the end of the frame, after this frame's loading screen is drawn.
		SceneManager.LoadScene(scene);
	}

	void OnGUI () {
		if(!loading)
			return;
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), title);
		GUI.Label(new Rect(0, Screen.height / 2, Screen.width, Screen.height / 4), message);
	}
}
