/*
 * Starts a crash shake on the shared main camera shaker, with fixed settings: 4 shakes, movement
 * (3, 8, 80), rotation 0.5 per axis, distance 0.01, speed 30 and decay 0.2.
 */
using UnityEngine;

public class MainCamShake : MonoBehaviour {

	float crashDistance = 0.01f;
	float crashSpeed = 30.0f;
	float crashDecay = 0.2f;
	Vector3 crashMoveAmount = new Vector3( 3, 8, 80 );
	Vector3 crashRotAmount = new Vector3( .5f, .5f, .5f );
	int crashTimes = 4;

	public void StartCrash() {
			
		PlayerCameras.shakeBaseMain.Shake (
			Thinksquirrel.Utilities.CameraShake.ShakeType.CameraMatrix, crashTimes, crashMoveAmount, crashRotAmount, crashDistance, crashSpeed, crashDecay, 0, true);

	}

}
