/*
 * Polls the distance to the first object tagged "User". Once that object is within hide_distance,
 * it hides DelObj, shows Wall and activates one more TrenchObj entry on each check.
 */
using UnityEngine;

public class TrenchHide : MonoBehaviour {

	public GameObject[] TrenchObj;
	public GameObject DelObj;
	public GameObject Wall;
	public bool debug_flg;

	/// <summary>
	/// Index of the next TrenchObj entry to activate.
	/// </summary>
	private int objcnt;

	public float hide_distance=10000.0f;
	public float checktime=1.0f;

	void Start () {
		objcnt=0;
		Invoke("Check_Distance",1.0f);
	}
	
	/// <summary>
	/// Reschedules itself every checktime seconds.
	/// </summary>
	void Check_Distance () {
		GameObject[] players = GameObject.FindGameObjectsWithTag("User");
		if(players.Length>0){
				// The distance is truncated to an integer before it is compared.
				int distance=(int)Vector3.Distance(gameObject.transform.position,players[0].transform.position);
				if(debug_flg){
						Debug.Log("distance="+distance);
				}

				if(distance<hide_distance){
						if(DelObj){
								DelObj.SetActive(false);
						}

						if(Wall && !Wall.activeSelf){
								Wall.SetActive(true);
						}

						// Returning without rescheduling stops polling for good. With three
						// entries and checktime 1, they appear one per second, and the fourth
						// check ends the polling.
						if(objcnt>=TrenchObj.Length){
								return ;
						}
						// Unassigned or destroyed entries are skipped but still use up a step.
						if(TrenchObj[objcnt]){
								TrenchObj[objcnt].SetActive(true);
						}
						objcnt++;
						Invoke("Check_Distance",checktime);
				} else {
						Invoke("Check_Distance",checktime);
				}
		} else {
				Invoke("Check_Distance",checktime);
		}
	}
}
