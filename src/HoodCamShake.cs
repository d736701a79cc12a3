/*
 * Runs the hood-camera twin of the driver bump: a speed-scaled shake whose completion callback
 * starts it again while bumpRepeat is true.
 */
using UnityEngine;
using Thinksquirrel.Utilities;
using EVP;

public class HoodCamShake : MonoBehaviour {
	
	/// <summary>
	/// Defaults to false, so StartBump plays one shake unless bumpRepeat is set to true first.
	/// </summary>
	[HideInInspector]public bool bumpRepeat;
	
	private VehicleController vc;
	
	private float m;
	void Awake(){
		vc = GameManager.playerCarGO.GetComponent<VehicleController>();
	}
	
	void Update(){
		m = Mathf.Lerp(0.01f,0.15f,Mathf.Abs(vc.speed/vc.maxSpeedForward));
	}
	
	
	public void StartBump(){
	    PlayerCameras.shakeBaseHood.Shake(CameraShake.ShakeType.CameraMatrix, 2, 
                                          new Vector3(m, m, m), new Vector3(m, m, m), 0.01f, 50, 0, 0, true,()=>{CheckBumpReplay();});
				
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
