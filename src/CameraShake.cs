/*
 * Shakes the front and back cameras of the selected fighter for a short time, then puts them back
 * where they started. CamShake sets the shake duration and stores both cameras' local positions.
 * Update then jitters those cameras around the stored positions every frame until the duration
 * runs out. Both methods pick the camera pair from MenuStart.fighter_type, and any value other
 * than 1 to 4 uses the W pair.
 */
using UnityEngine;
 
public class CameraShake : MonoBehaviour {

		public Transform camWTransformF;
		public Transform camWTransformB;
		public Transform camYTransformF;
		public Transform camYTransformB;
		public Transform camATransformF;
		public Transform camATransformB;
		public Transform camBTransformF;
		public Transform camBTransformB;
		public Transform cam4TransformF;
		public Transform cam4TransformB;

		/// <summary>
		/// Resting local positions of the front and back cameras, captured when a shake starts and
		/// restored when it ends.
		/// </summary>
		private Vector3 originalPosF;
		private Vector3 originalPosB;

		/// <summary>
		/// Remaining shake time in seconds; zero means no shake is running.
		/// </summary>
		public float shake;
		public float shakeAmount = 0.1f;
		public float decreaseFactor = 1.0f;

	/// <summary>
	/// A call made while a shake is running is ignored, so the stored positions stay the true
	/// resting ones and are not overwritten by an already jittered position.
	/// </summary>
	public void CamShake(float value){
		if(shake==0){
			shake=value;
				if(MenuStart.fighter_type==1){		//	Y-Wings
					originalPosF=camYTransformF.localPosition;
					originalPosB=camYTransformB.localPosition;
				} else if(MenuStart.fighter_type==2){	//	A-Wings
					originalPosF=camATransformF.localPosition;
					originalPosB=camATransformB.localPosition;
				} else if(MenuStart.fighter_type==3){	//	B-Wings
					originalPosF=camBTransformF.localPosition;
					originalPosB=camBTransformB.localPosition;
				} else if(MenuStart.fighter_type==4){	//	4-Wings
					originalPosF=cam4TransformF.localPosition;
					originalPosB=cam4TransformB.localPosition;
				} else {									//	X-Wings
					originalPosF=camWTransformF.localPosition;
					originalPosB=camWTransformB.localPosition;
				}

		}
	}

  /// <summary>
  /// The cameras moved here must be the pair whose positions CamShake stored, so fighter_type
  /// should not change during a shake.
  /// </summary>
  void Update(){
		if(shake>0){
				if(MenuStart.fighter_type==1){		//	Y-Wings
						// Each camera is offset independently by a random point within a sphere of
						// radius shakeAmount around its resting position.
						camYTransformF.localPosition=originalPosF + Random.insideUnitSphere*shakeAmount;
						camYTransformB.localPosition=originalPosB + Random.insideUnitSphere*shakeAmount;
				} else if(MenuStart.fighter_type==2){	//	A-Wings
						camATransformF.localPosition=originalPosF + Random.insideUnitSphere*shakeAmount;
						camATransformB.localPosition=originalPosB + Random.insideUnitSphere*shakeAmount;
				} else if(MenuStart.fighter_type==3){	//	B-Wings
						camBTransformF.localPosition=originalPosF + Random.insideUnitSphere*shakeAmount;
						camBTransformB.localPosition=originalPosB + Random.insideUnitSphere*shakeAmount;
				} else if(MenuStart.fighter_type==4){	//	4-Wings
						cam4TransformF.localPosition=originalPosF + Random.insideUnitSphere*shakeAmount;
						cam4TransformB.localPosition=originalPosB + Random.insideUnitSphere*shakeAmount;
				} else {									//	X-Wings
						camWTransformF.localPosition=originalPosF + Random.insideUnitSphere*shakeAmount;
						camWTransformB.localPosition=originalPosB + Random.insideUnitSphere*shakeAmount;
				}

				// With decreaseFactor 1, a shake of 0.5 lasts about half a second; a factor of 2
				// halves that.
				shake -= Time.deltaTime * decreaseFactor;

				// Any non-zero GameUI.modestatic ends the shake at once, which also restores the
				// cameras below.
				if(GameUI.modestatic!=0){
					shake=0;
				}

				// Clamping to zero lets the next CamShake call start, since it only accepts a new
				// shake when shake is exactly 0.
				if(shake<=0){
						shake=0;
						if(MenuStart.fighter_type==1){		//	Y-Wings
								camYTransformF.localPosition=originalPosF;
								camYTransformB.localPosition=originalPosB;
						} else if(MenuStart.fighter_type==2){	//	A-Wings
								camATransformF.localPosition=originalPosF;
								camATransformB.localPosition=originalPosB;
						} else if(MenuStart.fighter_type==3){	//	B-Wings
								camBTransformF.localPosition=originalPosF;
								camBTransformB.localPosition=originalPosB;
						} else if(MenuStart.fighter_type==4){	//	4-Wings
								cam4TransformF.localPosition=originalPosF;
								cam4TransformB.localPosition=originalPosB;
						} else {									//	X-Wings
								camWTransformF.localPosition=originalPosF;
								camWTransformB.localPosition=originalPosB;
						}
				}
		}
   	}
}
