/*
 * Plays a single crash shake on the alternate camera's static shake component. Its intensity,
 * repeat count, speed and decay are fixed in private fields.
 */
using UnityEngine;
using Thinksquirrel.Utilities;

public class AltCamShake : MonoBehaviour {
	
	private float crashDistance = 0.01f;
	private float crashSpeed = 30;
	private float crashDecay = 0.2f;
	private Vector3 crashMoveAmount = new Vector3(3, 8, 80);
	private Vector3 crashRotAmount = new Vector3(0.5f, 0.5f, 0.5f);
	private int crashTimes = 4;
	
	
	public void StartCrash(){
		PlayerCameras.shakeBaseAlt.Shake(CameraShake.ShakeType.CameraMatrix, crashTimes, crashMoveAmount, crashRotAmount, crashDistance, crashSpeed, crashDecay, 0, true);
	}
}
