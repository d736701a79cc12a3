/*
 * Manages the five player cameras: it finds them, activates one at a time, and attaches shake
 * components. InitCams must run first, since SetFirstCamera, AddShakeComponents and CycleCameras
 * all use the camera references it fills, and the shake fields only hold values after
 * AddShakeComponents. currentCam records the active view (0 main, 1 alt, 2 driver, 3 hood, 4
 * front), and CycleCameras steps through them in that order, wrapping from 4 to 0. CrashEffect
 * reads currentCam to shake the view in use.
 */
using UnityEngine;
using Thinksquirrel.Utilities;

public class PlayerCameras : MonoBehaviour
{
	[HideInInspector]
	public GameObject mainCam, altCam, driverCam, hoodCam, frontCam;
	private int currentCam = 0;
	private GameObject trafficSpawner;
    /// <summary>
    /// Static so other code can reach the base shake components without a reference to this object;
    /// each call to AddShakeComponents replaces them.
    /// </summary>
    public static CameraShake shakeBaseMain, shakeBaseAlt, shakeBaseDriver, shakeBaseHood;
    private MainCamShake shakeMain;
    private AltCamShake shakeAlt;
    private DriverCamShake shakeDriver;
    private HoodCamShake shakeHood;
  
    public void InitCams()
    {
        mainCam = GameObject.FindGameObjectWithTag("MainCamera");
        altCam = GameObject.FindGameObjectWithTag("AltCamera");
        // The in-car views are found under the player car's Cameras child, so they move with the
        // car.
        driverCam = GameManager.playerCarGO.transform.FindChild("Cameras").FindChild("Driver").gameObject;
        hoodCam = GameManager.playerCarGO.transform.FindChild("Cameras").FindChild("Hood").gameObject;
        frontCam = GameManager.playerCarGO.transform.FindChild("Cameras").FindChild("Front").gameObject;
        
    }

    public void SetFirstCamera () 
	{
        mainCam.GetComponent<EVP.VehicleCameraController>().target = GameManager.playerCarGO.transform;
        // The main camera's first child is taken as the traffic spawner and then moved onto the
        // car.
        trafficSpawner = mainCam.transform.GetChild(0).gameObject;
        UpdateSpawnerPos();
		mainCam.SetActive (true);
        
        altCam.GetComponent<EVP.VehicleCameraController>().target = GameManager.playerCarGO.transform;
        altCam.SetActive(false);
        
        driverCam.SetActive (false);
        hoodCam.SetActive (false);
		frontCam.SetActive (false);
	}

    public void AddShakeComponents()
    {
        shakeBaseMain = mainCam.AddComponent<CameraShake>();
        shakeBaseAlt = altCam.AddComponent<CameraShake>();
        shakeBaseDriver = driverCam.AddComponent<CameraShake>();
        shakeBaseHood = hoodCam.AddComponent<CameraShake>();
        
        shakeMain = mainCam.AddComponent<MainCamShake>();
        shakeAlt = altCam.AddComponent<AltCamShake>();
        shakeDriver = driverCam.AddComponent<DriverCamShake>();
        shakeHood = hoodCam.AddComponent<HoodCamShake>();       
    }

    public void CrashEffect()
    {
        // Only the main and alt views get a crash shake; the three in-car views do nothing.
        switch (currentCam)
        {
            case 0:
                shakeMain.StartCrash();
                break;

            case 1:
                shakeAlt.StartCrash();
                break;

            case 2:
                break;

            case 3:
                break;

            case 4:
                break;
        }
    }

    private void UpdateSpawnerPos()
    {
        // Reparenting at local position zero keeps the spawner on the car's origin from then on,
        // whichever camera is active.
        trafficSpawner.transform.SetParent(GameManager.playerCarGO.transform);
        trafficSpawner.transform.localPosition = Vector3.zero;
    }

    public void CycleCameras () 
	{
		switch (currentCam) 
		{
			case 0:
                mainCam.SetActive(false);
                altCam.SetActive(true);
                driverCam.SetActive(false);
				hoodCam.SetActive (false);
				frontCam.SetActive (false);
				currentCam = 1;
				break;

            case 1:
                mainCam.SetActive(false);
                altCam.SetActive(false);
                driverCam.SetActive(true);
                hoodCam.SetActive(false);
                frontCam.SetActive(false);
                // The driver view gets a repeating bump shake while it is active; the next step,
                // to the hood view, stops it and starts the hood's own bump.
                shakeDriver.bumpRepeat = true;
                shakeDriver.StartBump();
                currentCam = 2;
                break;

            case 2:
                mainCam.SetActive(false);
                altCam.SetActive(false);
                driverCam.SetActive(false);
                hoodCam.SetActive(true);
                frontCam.SetActive(false);
                shakeDriver.StopBump();
                shakeHood.bumpRepeat = true;
                shakeHood.StartBump();
                currentCam = 3;
                break;

            case 3:
                mainCam.SetActive(false);
                altCam.SetActive(false);
                driverCam.SetActive(false);
				hoodCam.SetActive (false);
				frontCam.SetActive (true);
                shakeHood.StopBump();
                currentCam = 4;
                break;

            case 4:
                mainCam.SetActive(true);
                altCam.SetActive(false);
                driverCam.SetActive(false);
                hoodCam.SetActive (false);
				frontCam.SetActive (false);
				currentCam = 0;
				break;
		}
	}
}
