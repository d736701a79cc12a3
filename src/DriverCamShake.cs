/*
 * Loops a small, speed-scaled bump shake on the driver camera. Each finished shake calls
 * CheckBumpReplay, which starts another one until StopBump clears bumpRepeat.
 */
using UnityEngine;
using Thinksquirrel.Utilities;
using EVP;

public class DriverCamShake : MonoBehaviour {
	
	private VehicleController vc;
	
	[HideInInspector]public bool bumpRepeat = true;
	
	private float m = 0.1f;
	
	void Awake(){
		vc = GameManager.playerCarGO.GetComponent<VehicleController>();
	}
	
	void Update(){
		// At half of maxSpeedForward, m = 0.01 + 0.5 × 0.14 = 0.08; Lerp clamps, so above top
		// speed m stays 0.15.
		m = Mathf.Lerp(0.01f,0.15f,Mathf.Abs(vc.speed/vc.maxSpeedForward));
	}

	public void StartBump(){		
		PlayerCameras.shakeBaseDriver.Shake(CameraShake.ShakeType.CameraMatrix, 2,new Vector3(m, m, m), new Vector3(m, m, m), 0.01f, 50, 0, 0, true,()=>{CheckBumpReplay();});
	}
	
	public void CheckBumpReplay(){
		if(bumpRepeat){
			StartBump();
		}
	}
	
	public void StopBump(){
		bumpRepeat = false;
	}

}
