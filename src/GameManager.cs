/*
 * Spawns the player's car from Resources, using the static carID, at startPos and exposes it
 * through the static playerCarGO. It then sets up the cameras and controls for the car and
 * attaches a PlayerFailSystem. Each frame it widens the follow distance and height of the main and
 * alternate cameras as speed grows, using maxSpeedReverse when reversing and maxSpeedForward
 * otherwise.
 */
using UnityEngine;
using EVP;

    [RequireComponent(typeof(PlayerCameras))]
    public class GameManager : MonoBehaviour {
    
        private PlayerCameras camScript;
        private VehicleController vehicleController;

        public static string carID;
        public static GameObject playerCarGO;

        public Transform startPos;
        public VehicleCameraController mainCam;
        public VehicleCameraController altCam;

        private float mainMinDist;
        private float mainMaxDist;
        private float altMinDist;
        private float altMaxDist;

        private float mainMinHeight;
        private float mainMaxHeight;
        private float altMinHeight;
        private float altMaxHeight;
        public bool UseCameraEffect = true;
        void Awake(){
		GoogleMobileAd.LoadInterstitialAd();
            // PlayerCameras must be fetched before InstantiatePlayerCar, which calls InitCams,
            // SetFirstCamera and AddShakeComponents on it.
            camScript = transform.GetComponent<PlayerCameras>();
            InstantiatePlayerCar();
            // This runs after the car exists, so the controls get the new car's PlayerCarLights.
            transform.GetComponent<MobileControls>().SetLightScript(playerCarGO.GetComponent<PlayerCarLights>());
            
            InitCamValues();
        }
        
        void InitCamValues(){
           mainMinDist = 4.63f;
           mainMaxDist = 9.25f;
           mainMinHeight = 2.83f;
           mainMaxHeight = 4.39f;
           altMinDist = 9f;
           altMinHeight = 5f;
           altMaxDist = 15f; 
           altMaxHeight = 8f;
        }
        
        void InstantiatePlayerCar(){  
            // carID must name a prefab under a Resources folder; playerCarGO is static, so it
            // holds the car made by the latest GameManager.
            playerCarGO = Instantiate(Resources.Load<GameObject>(carID),startPos.position,startPos.rotation);
            vehicleController = playerCarGO.GetComponent<VehicleController>();
            
            camScript.InitCams();

            camScript.SetFirstCamera();

            AddFailScript();
            camScript.AddShakeComponents();
        }
        
        void Update(){
        // With UseCameraEffect off, the camera distances and heights keep whatever values they
        // last had.
        if(!UseCameraEffect){
            return;
        }
            if(vehicleController.speed < 0){
                // Speed is negative here, so Abs gives a 0–1 fraction; at half of reverse top
                // speed, main distance = 4.63 + 0.5 × 4.62 ≈ 6.94.
                mainCam.smoothFollowSettings.distance = Mathf.Lerp(mainMinDist,mainMaxDist,Mathf.Abs(vehicleController.speed/vehicleController.maxSpeedReverse));
                mainCam.smoothFollowSettings.height = Mathf.Lerp(mainMinHeight,mainMaxHeight,Mathf.Abs(vehicleController.speed/vehicleController.maxSpeedReverse));
                
                altCam.smoothFollowSettings.distance = Mathf.Lerp(altMinDist,altMaxDist,Mathf.Abs(vehicleController.speed/vehicleController.maxSpeedReverse));
                altCam.smoothFollowSettings.height = Mathf.Lerp(altMinHeight,altMaxHeight,Mathf.Abs(vehicleController.speed/vehicleController.maxSpeedReverse));
            }
            else if(vehicleController.speed >= 0){
                // Lerp clamps the fraction to 0–1, so beyond top speed the cameras stay at their
                // maximum distances of 9.25 and 15.
                mainCam.smoothFollowSettings.distance = Mathf.Lerp(mainMinDist,mainMaxDist,(vehicleController.speed/vehicleController.maxSpeedForward));
                mainCam.smoothFollowSettings.height = Mathf.Lerp(mainMinHeight,mainMaxHeight,Mathf.Abs(vehicleController.speed/vehicleController.maxSpeedForward));
                    
                altCam.smoothFollowSettings.distance = Mathf.Lerp(altMinDist,altMaxDist,(vehicleController.speed/vehicleController.maxSpeedForward));
                altCam.smoothFollowSettings.height = Mathf.Lerp(altMinHeight,altMaxHeight,vehicleController.speed/vehicleController.maxSpeedForward);
            }
        }
        
        void AddFailScript(){
            playerCarGO.AddComponent<PlayerFailSystem>();
        }
        
    }
