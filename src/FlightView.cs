/*
 * Keeps one view live at a time. Index 0 is ThirdCamera and index n is the nth cockpit added.
 * SwitchCameras walks forward from the current index and wraps around. Select also sets the HUD
 * mode on the Indicator of the PlayerManager object, or else on the one of the PlayerController
 * object.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's views: ThirdCamera (view 0), then the cockpit cameras PlayerManager registers.
/// Only the current view's Camera and AudioListener are enabled.
/// </summary>
public class FlightView : MonoBehaviour {
	public GameObject ThirdCamera;

	List<GameObject> cockpits = new List<GameObject>();
	int current;

	public void AddCamera (GameObject cam) {
		if(!cam || cockpits.Contains(cam))
			return;
		cockpits.Add(cam);
		// PlayerController may already have chosen the view.
		Enable(cam, cockpits.Count == current);
	}

	public void SwitchCameras () {
		int count = cockpits.Count + 1;
		// Tries each other view once and the current view last, skipping inactive ones; with three
		// views and current 2, the order is 0, 1, 2.
		for(int i = 1; i <= count; i++){
			GameObject view = View((current + i) % count);
			if(view && view.activeInHierarchy){
				Select((current + i) % count);
				return;
			}
		}
	}

	public void SwitchDefaultCameras () {
		Select(0);
	}

	GameObject View (int index) {
		return index == 0 ? ThirdCamera : cockpits[index - 1];
	}

	void Select (int index) {
		current = index;
		for(int i = 0; i <= cockpits.Count; i++){
			if(View(i))
				Enable(View(i), i == index);
		}

		Indicator indicator = null;
		PlayerManager player = FindObjectOfType<PlayerManager>();
		PlayerController pilot = FindObjectOfType<PlayerController>();
		if(player)
			indicator = player.GetComponent<Indicator>();
		else if(pilot)
			indicator = pilot.GetComponent<Indicator>();
		if(indicator)
			indicator.Mode = index == 0 ? NavMode.Third : NavMode.Cockpit;
	}

	static void Enable (GameObject view, bool on) {
		Camera cam = view.GetComponent<Camera>();
		if(cam)
			cam.enabled = on;
		AudioListener listener = view.GetComponent<AudioListener>();
		if(listener)
			listener.enabled = on;
	}
}
