/*
 * Runs the main menu's car showroom. One preview model per carList entry is loaded from Resources
 * and only one is shown at a time, while the player cycles cars, paint colours and control schemes
 * before the Game scene starts. Coins and car ownership are kept in PlayerPrefs under "Coin" and
 * "Car" plus the index. The chosen car and colour are handed on through GameManager.carID and
 * PlayerCarMaterials.clr. Car changes, colour-index changes and purchases end by refreshing the
 * buy button, the swatch or the car's paint material.
 */
using UnityEngine;

using UnityEngine.UI;

public class MenuManager : MonoBehaviour {
	/// <summary>
	/// Names of preview prefabs under Resources "Show/"; a name's index is also the car index used
	/// in PlayerPrefs keys and prices, and ChangeVisualMeshMaterial chooses the paint slot by name.
	/// </summary>
	public string[] carList;
	/// <summary>
	/// Index of the car on show in both carList and carModels; the cycle methods wrap it within 0
	/// to carList.Length - 1.
	/// </summary>
	int currentCar=0;

	GameObject[] carModels;

	public GameObject touchPad;
	public GameObject settingsMenu;
	public GameObject mainMenu;

	/// <summary>
	/// When 1, colour changes also move the selection marker among the first 13 children of
	/// colorHolder; any other value skips colorHolder entirely.
	/// </summary>
	public int MenuToOpen = 1;

	/// <summary>
	/// Indices 0 to freeCars inclusive are free, so the default of 1 makes cars 0 and 1 free.
	/// </summary>
	public int freeCars = 1;

	public AudioClip selectClip;
	public AudioClip wrongClip;
	AudioSource _source;

	public Text coinInfoText;
	public GameObject buttonGO;
	public Text buttonText;

	/// <summary>
	/// Read from PlayerPrefs in Awake and written back only by SaveCoin, which only a successful
	/// purchase calls.
	/// </summary>
	public static int coinCount = 0;

	/// <summary>
	/// 0 shows the wheel image, 1 the sensor image and 2 the arrow image; as a static it keeps its
	/// value after PlayButton loads another scene.
	/// </summary>
	public static int ControlType = 0;
	public GameObject wheelImage;
	public GameObject sensorImage;
	public GameObject arrowImage;

	public GameObject colorHolder;

	/// <summary>
	/// Swatch colours for paint indices 1 to 13, matching PlayerCarMaterials.clr and the "Mats/"
	/// material names.
	/// </summary>
	Color _Color1;
	Color _Color2;
	Color _Color3;
	Color _Color4;
	Color _Color5;
	Color _Color6;
	Color _Color7;
	Color _Color8;
	Color _Color9;
	Color _Color10;
	Color _Color11;
	Color _Color12;
	Color _Color13;
	
	Image colorSprite;

	void Awake(){
		// Runs first so colorSprite exists before anything can refresh the swatch; GameObject.Find
		// only sees active objects, so "Menu" must still be active here.
		ConvertColors();

		// Seeds 300 coins on first run, so the read that follows finds a stored value.
		InitCoin ();
		coinCount = PlayerPrefs.GetInt ("Coin");

		// InitMenus finds the menu objects that BackToMainMenu then switches.
		InitMenus ();
		BackToMainMenu ();

		// One inactive preview is created per carList entry, facing 180 degrees; ActivateFirstCar
		// needs this array filled first.
		carModels = new GameObject[carList.Length];

		for(int i = 0; i < carList.Length; i++){

			carModels[i] = Instantiate(Resources.Load<GameObject>("Show/" + carList[i]),
			                           new Vector3(0,0,0),Quaternion.Euler(new Vector3(0,180,0)));

			carModels[i].SetActive(false);

		}
		ActivateFirstCar ();
	
	
		// Marks the free cars owned, then refreshes the buy button for car 0.
		FirstInitCarBought ();
		if (MenuToOpen == 1) {

						// All 13 markers are hidden before InitFirstColor shows the one for colour
						// 1.
						for (int i = 0; i < 13; i++) {
				
								colorHolder.transform.GetChild (i).GetChild (0).gameObject.SetActive (false);
		
						}
				}
		InitFirstColor ();

		// Fetched last; nothing earlier in Awake plays a sound.
		_source = GetComponent<AudioSource>();
	}

	void SaveCoin(){
		PlayerPrefs.SetInt ("Coin", coinCount);
	}

	void InitCoin(){
		if(!PlayerPrefs.HasKey("Coin")){
			PlayerPrefs.SetInt ("Coin", 300);
		}
	}


	void FixedUpdate(){
		// Rewritten on each physics step, so a change to the static coinCount shows without an
		// explicit refresh.
		coinInfoText.text = coinCount.ToString();

	}

	void InitFirstColor(){
		ChangeColor (1);
	}

	void FirstInitCarBought(){
		// The <= writes freeCars + 1 keys: with freeCars 1, Car0 and Car1 are set to 1 on every
		// start.
		for(int i = 0; i <= freeCars; i++){
			
			PlayerPrefs.SetInt("Car" + i.ToString(),1);
			
		}
		CheckIfCurrentCarPurchased();
	}

	void InitMenus(){
		touchPad = GameObject.Find("TouchPad");
		settingsMenu = GameObject.Find("SettingsMenu");
		mainMenu = GameObject.Find("Menu");
		// Shows the one image that matches the stored control scheme.
		wheelImage.SetActive (ControlType == 0);
		sensorImage.SetActive (ControlType == 1);
		arrowImage.SetActive (ControlType == 2);
	}

	public void BackToMainMenu(){
		touchPad.SetActive(true);
		mainMenu.SetActive(true);
		settingsMenu.SetActive(false);
	}

	void ActivateFirstCar(){
		carModels[0].SetActive(true);
		currentCar = 0;
		GameManager.carID = carList [currentCar];
		CheckIfCurrentCarPurchased ();
	}

	public void CycleCarsToRight(){

		// From the last car the view wraps to car 0.
		if(carModels.Length - 1 == currentCar){
			
			carModels[currentCar].SetActive(false);
			currentCar = 0;
			carModels[currentCar].SetActive(true);
			// carID changes only for an owned car, so browsing an unowned one keeps the last owned
			// car as the one that will be driven.
			if(PlayerPrefs.GetInt("Car" + currentCar.ToString()) == 1){
				GameManager.carID = carList[currentCar];
			}
			CheckIfCurrentCarPurchased();
		}else{
			carModels[currentCar].SetActive(false);
			carModels[currentCar + 1].SetActive(true);
			currentCar++;
			if(PlayerPrefs.GetInt("Car" + currentCar.ToString()) == 1){
				GameManager.carID = carList[currentCar];
			}
			CheckIfCurrentCarPurchased();
		}
		// Changing car resets the paint to colour 1, bringing the static index, the swatch, the
		// new model's material and the marker back in step.
		PlayerCarMaterials.clr = 1;
		UpdateColorSprite();
		ChangeVisualMeshMaterial(PlayerCarMaterials.clr);
		ChangeColor(1);

	}

	void CheckIfCurrentCarPurchased(){



		// Free cars hide the buy panel whatever PlayerPrefs holds.
		if(currentCar <= freeCars){
			

			buttonGO.SetActive(false);
			touchPad.SetActive(true);
			buttonText.gameObject.SetActive(false);
			buttonGO.transform.parent.gameObject.SetActive(false);


		}else{
		
			if(PlayerPrefs.GetInt("Car" + currentCar.ToString()) == 1){
				buttonGO.SetActive(false);
				touchPad.SetActive(true);
				buttonText.gameObject.SetActive(false);
				buttonGO.transform.parent.gameObject.SetActive(false);
			}else{
				touchPad.SetActive(false);
				buttonGO.SetActive(true);
				buttonText.gameObject.SetActive(true);
				// Price is (currentCar + 1 - freeCars) * 500: with freeCars 1, car 2 costs 1000
				// and car 5 costs 2500.
				buttonText.text = ((currentCar + 1 - freeCars) * 500).ToString();
				buttonGO.transform.parent.gameObject.SetActive(true);
			}
		}
		
	}

	public void BuyCar(){


		// Same price formula as the button; the analytics hit is sent before the deduction, so it
		// reports the balance from before the purchase.
		if(coinCount >= (currentCar + 1 - freeCars) * 500){
			PlayerPrefs.SetInt("Car" + currentCar.ToString(),1);
			buttonGO.SetActive (false);
			BuyCarAnalytics();
			coinCount -= (currentCar + 1 - freeCars) * 500;
			SaveCoin ();
			PlaySelectSound();
			GameManager.carID = carList[currentCar];
		}else{
			PlayWrongSound();
		}
		// Runs on both paths; after a purchase it hides the whole buy panel, and after a refusal
		// it shows the price again.
		CheckIfCurrentCarPurchased ();
	}

	void BuyCarAnalytics(){
		// Sends category "Buy", action "Coin" plus balance and label "Car" plus index.
		GoogleAnalytics.Client.SendEventHit ("Buy", "Coin " + coinCount.ToString(), "Car " + currentCar.ToString(), 0, false);
	}

	public void CycleCarsToLeft(){
		
		// From car 0 the view wraps to the last car.
		if(currentCar == 0){

			carModels[currentCar].SetActive(false);
			currentCar = carList.Length-1;
			carModels[currentCar].SetActive(true);
			if(PlayerPrefs.GetInt("Car" + currentCar.ToString()) == 1){
				GameManager.carID = carList[currentCar];
			}
			CheckIfCurrentCarPurchased();
		}else{
			carModels[currentCar].SetActive(false);
			carModels[currentCar - 1].SetActive(true);
			currentCar--;
			if(PlayerPrefs.GetInt("Car" + currentCar.ToString()) == 1){
				GameManager.carID = carList[currentCar];
			}
			CheckIfCurrentCarPurchased();
		}
		PlayerCarMaterials.clr = 1;
		UpdateColorSprite();
		ChangeVisualMeshMaterial(PlayerCarMaterials.clr);
		ChangeColor(1);
	}

	public void PlayButton(){
		// The analytics hit goes out before the scene change, while the menu's values are still
		// current.
		SendAnalytics ();
		Application.LoadLevel ("Game");
	}

	void SendAnalytics(){
		GoogleAnalytics.Client.SendEventHit ("Mat " + PlayerCarMaterials.clr.ToString(), "Car " + GameManager.carID.ToString(), "Ctrl " + ControlType.ToString(), 0, false);
	}

	
	public void ExitButton(){
		Application.Quit ();
	}

	public void SettingsButton(){
		touchPad.SetActive(false);
		mainMenu.SetActive(false);
		settingsMenu.SetActive(true);
	}

	/// <summary>
	/// Steps the scheme backwards, 0 to 2 to 1 to 0; any other value is left as it is and no image
	/// changes.
	/// </summary>
	public void ControlsLeft(){
		switch(ControlType){

		case 0:
			ControlType = 2;
			wheelImage.SetActive(false);
			sensorImage.SetActive(false);
			arrowImage.SetActive(true);
			break;
		case 1:
			ControlType = 0;
			wheelImage.SetActive(true);
			sensorImage.SetActive(false);
			arrowImage.SetActive(false);
			break;
		case 2:
			ControlType = 1;
			wheelImage.SetActive(false);
			sensorImage.SetActive(true);
			arrowImage.SetActive(false);
			break;

		}
	}

	/// <summary>
	/// Steps the scheme forwards, 0 to 1 to 2 to 0.
	/// </summary>
	public void ControlsRight(){
		switch(ControlType){
			
		case 0:
			ControlType = 1;
			wheelImage.SetActive(false);
			sensorImage.SetActive(true);
			arrowImage.SetActive(false);
			break;
		case 1:
			ControlType = 2;
			wheelImage.SetActive(false);
			sensorImage.SetActive(false);
			arrowImage.SetActive(true);
			break;
		case 2:
			ControlType = 0;
			wheelImage.SetActive(true);
			sensorImage.SetActive(false);
			arrowImage.SetActive(false);
			break;
			
		}
	}

	void ConvertColors(){
		// The swatch is the second child of Menu/ButtonsAndInfos/Colors.
		colorSprite = GameObject.Find("Menu").transform.FindChild("ButtonsAndInfos").FindChild("Colors").GetChild(1).GetComponent<Image>();
		_Color1 = new Color(0.99215f,0.99215f,0.90588f); //white
		_Color2 = new Color(0.0f/255.0f,0.0f/255.0f,0.0f/255.0f); // black
		_Color3 = new Color(0.0f/255.0f,107.0f/255.0f,255.0f/255.0f); // blue
		_Color4 = new Color(00.0f/255.0f,38.0f/255.0f,99.0f/255.0f); // darkblue
		_Color5 = new Color(9.0f/255.0f,255.0f/255.0f,0.0f/255.0f); // green
		_Color6 = new Color(203.0f/255.0f,203.0f/255.0f,203.0f/255.0f); // lightgray
		_Color7 = new Color(139.0f/255.0f,139.0f/255.0f,139.0f/255.0f); // lightgray2
		_Color8 = new Color(255.0f/255.0f,174.0f/255.0f,0.0f/255.0f); // orange
		_Color9 = new Color(255.0f/255.0f,0.0f/255.0f,132.0f/255.0f); // pink
		_Color10 = new Color(135.0f/255.0f,0.0f/255.0f,255.0f/255.0f); // purple
		_Color11 = new Color(255.0f/255.0f,0.0f/255.0f,0.0f/255.0f); // red
		_Color12 = new Color(1.0f,1.0f,1.0f); // white
		_Color13 = new Color(230.0f/255.0f,1.0f,0.0f/255.0f); // yellow
	}

	/// <summary>
	/// "r" steps the paint index up, wrapping 13 to 1, and "l" steps it down, wrapping 1 to 13; any
	/// other string, or an index outside 1 to 13, leaves it unchanged, but the swatch and material
	/// are still refreshed.
	/// </summary>
	public void ChangeColor(string direction){
		if(direction == "r"){

			switch(PlayerCarMaterials.clr){
			case 1:
				PlayerCarMaterials.clr = 2;
				break;
			case 2:
				PlayerCarMaterials.clr = 3;
				break;
			case 3:
				PlayerCarMaterials.clr = 4;
				break;
			case 4:
				PlayerCarMaterials.clr = 5;
				break;
			case 5:
				PlayerCarMaterials.clr = 6;
				break;
			case 6:
				PlayerCarMaterials.clr = 7;
				break;
			case 7:
				PlayerCarMaterials.clr = 8;
				break;
			case 8:
				PlayerCarMaterials.clr = 9;
				break;
			case 9:
				PlayerCarMaterials.clr = 10;
				break;
			case 10:
				PlayerCarMaterials.clr = 11;
				break;
			case 11:
				PlayerCarMaterials.clr = 12;
				break;
			case 12:
				PlayerCarMaterials.clr = 13;
				break;
			case 13:
				PlayerCarMaterials.clr = 1;
				break;

			}

		}else if(direction == "l"){
			switch(PlayerCarMaterials.clr){
			case 1:
				PlayerCarMaterials.clr = 13;
				break;
			case 2:
				PlayerCarMaterials.clr = 1;
				break;
			case 3:
				PlayerCarMaterials.clr = 2;
				break;
			case 4:
				PlayerCarMaterials.clr = 3;
				break;
			case 5:
				PlayerCarMaterials.clr = 4;
				break;
			case 6:
				PlayerCarMaterials.clr = 5;
				break;
			case 7:
				PlayerCarMaterials.clr = 6;
				break;
			case 8:
				PlayerCarMaterials.clr = 7;
				break;
			case 9:
				PlayerCarMaterials.clr = 8;
				break;
			case 10:
				PlayerCarMaterials.clr = 9;
				break;
			case 11:
				PlayerCarMaterials.clr = 10;
				break;
			case 12:
				PlayerCarMaterials.clr = 11;
				break;
			case 13:
				PlayerCarMaterials.clr = 12;
				break;

			}
		}
		UpdateColorSprite();
		ChangeVisualMeshMaterial (PlayerCarMaterials.clr);
	}

	void UpdateColorSprite(){
		// An index outside 1 to 13 leaves the swatch colour as it is.
		switch(PlayerCarMaterials.clr){
			case 1:
				colorSprite.color = _Color1;
				break;
		case 2:
			colorSprite.color = _Color2;
			break;
		case 3:
			colorSprite.color = _Color3;
			break;
		case 4:
			colorSprite.color = _Color4;
			break;
		case 5:
			colorSprite.color = _Color5;
			break;
		case 6:
			colorSprite.color = _Color6;
			break;
		case 7:
			colorSprite.color = _Color7;
			break;
		case 8:
			colorSprite.color = _Color8;
			break;
		case 9:
			colorSprite.color = _Color9;
			break;
		case 10:
			colorSprite.color = _Color10;
			break;
		case 11:
			colorSprite.color = _Color11;
			break;
		case 12:
			colorSprite.color = _Color12;
			break;
		case 13:
			colorSprite.color = _Color13;
			break;
		}
	}

	/// <summary>
	/// id must be 1 to 13 when MenuToOpen is 1, since child id - 1 of colorHolder is read; the
	/// swatch is not changed here, and the stored index is updated only after the material.
	/// </summary>
	public void ChangeColor(int id){
		if (MenuToOpen == 1) {
						for (int i = 0; i < 13; i++) {
					
								colorHolder.transform.GetChild (i).GetChild (0).gameObject.SetActive (false);
			
						}
					
						colorHolder.transform.GetChild (id - 1).GetChild (0).gameObject.SetActive (true);

				}
		ChangeVisualMeshMaterial (id);
		PlayerCarMaterials.clr = id;
	}

	/// <summary>
	/// Scratch fields reused by every call of ChangeVisualMeshMaterial.
	/// </summary>
	MeshRenderer meshRend;
	Material[] tempMats;

	void ChangeVisualMeshMaterial(int clr){
		// The paint lives on the renderer of the shown model's first child, whose slot layout
		// differs per car.
		meshRend = carModels [currentCar].transform.GetChild(0).GetComponent<MeshRenderer>();
		// Renderer.materials hands back a copy of the array, so each branch must assign the edited
		// array back for the change to show.
		tempMats = meshRend.materials;
		switch(carList[currentCar]){
		case "001":

			// Each branch loads "Mats/" plus the paint index, so index 4 loads "Mats/4".
			tempMats[3]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;

			break;

		case "002":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "003":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "004":

			tempMats[1]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "005":

			tempMats[4]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "006":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			tempMats[1]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "007":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "008":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "009":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "010":

			tempMats[4]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;

			// Car "010" also repaints slot 1 of its "parts/tail gate" child.
			tempMats = carModels[currentCar].transform.FindChild("parts").FindChild("tail gate").GetComponent<MeshRenderer>().materials;
			tempMats[1]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			carModels[currentCar].transform.FindChild("parts").FindChild("tail gate").GetComponent<MeshRenderer>().materials = tempMats;
			
			break;

		case "011":

			tempMats[1]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "012":

			tempMats[5]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "013":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			// Car "013" also repaints slot 0 of a "tail gate" child directly under the model root.
			tempMats = carModels[currentCar].transform.FindChild("tail gate").GetComponent<MeshRenderer>().materials;
			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			carModels[currentCar].transform.FindChild("tail gate").GetComponent<MeshRenderer>().materials = tempMats;
			
			break;

		case "014":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
	
			break;

		case "015":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "016":

			tempMats[3]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "017":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "018":

			tempMats[5]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;


		case "019":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "020":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "021":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "022":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "023":

			tempMats[2]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "024":

			tempMats[4]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "025":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;
			
		case "026":

			tempMats[1]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "027":

			tempMats[4]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "028":

			tempMats[5]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "029":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "030":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "031":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "032":

			tempMats[4]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "033":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "034":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "035":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "036":

			tempMats[1]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "037":

			tempMats[4]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

				
		case "038":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;

			// Car "038" also repaints slot 1 of its "headlights" child.
			tempMats = carModels[currentCar].transform.FindChild("headlights").GetComponent<MeshRenderer>().materials;
			tempMats[1]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			carModels[currentCar].transform.FindChild("headlights").GetComponent<MeshRenderer>().materials = tempMats;
			
			break;

		case "039":

			tempMats[3]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;		

				
		case "040":

			tempMats[4]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;
		
		case "041":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "042":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			
			break;

		case "043":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			break;

		case "044":

			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
			break;
	
		default:

			// Names without a case of their own have slot 0 repainted.
			tempMats[0]=(Resources.Load<Material>("Mats/" + clr.ToString()));
			meshRend.materials = tempMats;
		break;

		}
	}
	
	public void PlaySelectSound(){
		// One source plays every menu sound, so switching the clip and calling Play cuts off a
		// sound still playing.
		_source.clip = selectClip;
		_source.Play();
	}

	public void PlayWrongSound(){
		_source.clip = wrongClip;
		_source.Play();
	}

}
