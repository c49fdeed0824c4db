/*
 * Reacts to collisions with objects whose tag is in Tag by reporting damage to this object's own
 * DamageManager: Damage once on first contact, plus a random hit sound at this position, then a
 * further 5 on every physics step the contact lasts.
 */
using UnityEngine;

public class FlightOnHit : MonoBehaviour {

    public AudioClip[] SoundOnHit;
	public string[] Tag = new string[1]{"Scene"};
	public int Damage = 100;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter(Collision collision){
		bool checkTag=false;
		for(int i=0;i<Tag.Length;i++){
			if(collision.gameObject.tag == Tag[i])checkTag =true;
		}
		if(checkTag){
			if(SoundOnHit.Length>0)AudioSource.PlayClipAtPoint(SoundOnHit [Random.Range(0,SoundOnHit.Length)], transform.position);
			if(GetComponent<DamageManager>())GetComponent<DamageManager>().ApplyDamage(Damage,collision.gameObject,false);
		}
	}
	
	void OnCollisionStay(Collision collision){
		bool checkTag=false;
		for(int i=0;i<Tag.Length;i++){
			if(collision.gameObject.tag == Tag[i])checkTag =true;
		}
		if(checkTag){
			// Continuous contact uses a fixed 5, not the Damage field, and plays no sound.
			if(GetComponent<DamageManager>())GetComponent<DamageManager>().ApplyDamage(5,collision.gameObject,false);
		}
	}
}
