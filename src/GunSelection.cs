using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gun shop screen. gunIndex picks the shown model: 0 Pistol, 1 ShotGun, 2 AK47, 3 M4A1, 4 UMP. The
/// choice is stored in the "gun" pref, and an ownership pref of 1 means bought.
/// </summary>
public class GunSelection : MonoBehaviour {

	public GameObject buyButton;//buy button
	public GameObject selectButton;//select button
	
	public Text gunPriceText;//text for gun price
	public Text currencyText;//text for currency
	
	
	private bool pressed;//bool to check pressed
	private int gunIndex;//shown gun
	public AudioClip buttonSound;//sound

	public int gun;//selected gun number
	public GameObject[] guns;//guns for levels
	public GameObject[] gunsModel;//guns for models
	public Button left;//button left 
	public Button right;//button right arrow
	
	public Slider[] gunsPower;//gun attribute sliders

	public Text gunNameText;//gun name for page text
	private float fillStep = 0.1f;//fill step
	
	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetInt("SoundEnabled")==0) {//if player sound pref
			GetComponent<AudioSource>().Play();//play sound
		}
		// Every visit starts on Pistol, which matches the starting index 0.
		PlayerPrefs.SetString ("gun", "Pistol");//set player pref gun as pistol
		// Slider order is fixed: 0 attack, 1 reloading, 2 stability, 3 accuracy, 4 clip.
		gunsPower[0].value=PlayerPrefs.GetFloat(Constants.pistolATK);//players gun values
		gunsPower[1].value=PlayerPrefs.GetFloat(Constants.pistolReloading);
		gunsPower[2].value=PlayerPrefs.GetFloat(Constants.pistolStablity);
		gunsPower[3].value=PlayerPrefs.GetFloat(Constants.pistolAccuracy);
		gunsPower[4].value=PlayerPrefs.GetFloat(Constants.pistolClip);
	}
	
	// Update is called once per frame
	void Update () {
		// Redrawn every frame so a purchase shows at once.
		currencyText.text=""+PlayerPrefs.GetInt(Constants.totalCurrency);//current money
		
		
		// While a gun is shown, each slider climbs 0.1 per frame until it reaches the saved stat.
		// A target of 0.35 gives 0.1, 0.2, 0.3, 0.4 and then stops, so the last step can pass the
		// target.
		if (pressed) {
			// These names must match the ones written below and in BuyGun exactly ("ShotGun",
			// "UMP"), or no slider fills.
			if(PlayerPrefs.GetString("gun") == "Pistol"){//if selected gun is pistol
				if(gunsPower[0].value<PlayerPrefs.GetFloat(Constants.pistolATK)){
					gunsPower[0].value+=0.1f;}//fill atk attribute in loop
				
				if(gunsPower[1].value<PlayerPrefs.GetFloat(Constants.pistolReloading)){
					gunsPower[1].value+=0.1f;}//fill speed attribute in loop
				if(gunsPower[2].value<PlayerPrefs.GetFloat(Constants.pistolStablity)){
					gunsPower[2].value+=0.1f;}
				if(gunsPower[3].value<PlayerPrefs.GetFloat(Constants.pistolAccuracy)){
					gunsPower[3].value+=0.1f;}
				if(gunsPower[4].value<PlayerPrefs.GetFloat(Constants.pistolClip)){
					gunsPower[4].value+=0.1f;}
			}else	if(PlayerPrefs.GetString("gun") == "ShotGun"){//if selected gun is shotgun
				if(gunsPower[0].value<PlayerPrefs.GetFloat(Constants.shotGunATK)){
					gunsPower[0].value+=0.1f;}
				
				if(gunsPower[1].value<PlayerPrefs.GetFloat(Constants.shotGunReloading)){
					gunsPower[1].value+=0.1f;}
				if(gunsPower[2].value<PlayerPrefs.GetFloat(Constants.shotGunStablity)){
					gunsPower[2].value+=0.1f;}
				if(gunsPower[3].value<PlayerPrefs.GetFloat(Constants.shotGunAccuracy)){
					gunsPower[3].value+=0.1f;}
				if(gunsPower[4].value<PlayerPrefs.GetFloat(Constants.shotGunClip)){
					gunsPower[4].value+=0.1f;}
			}else 	if(PlayerPrefs.GetString("gun") == "AK47"){
				if(gunsPower[0].value<PlayerPrefs.GetFloat(Constants.ak47ATK)){
					gunsPower[0].value+=0.1f;}
				
				if(gunsPower[1].value<PlayerPrefs.GetFloat(Constants.ak47Reloading)){
					gunsPower[1].value+=0.1f;}
				if(gunsPower[2].value<PlayerPrefs.GetFloat(Constants.ak47Stablity)){
					gunsPower[2].value+=0.1f;}
				if(gunsPower[3].value<PlayerPrefs.GetFloat(Constants.ak47Accuracy)){
					gunsPower[3].value+=0.1f;}
				if(gunsPower[4].value<PlayerPrefs.GetFloat(Constants.ak47Clip)){
					gunsPower[4].value+=0.1f;}
			}else 	if(PlayerPrefs.GetString("gun") == "M4A1"){
				if(gunsPower[0].value<PlayerPrefs.GetFloat(Constants.m4A1ATK)){
					gunsPower[0].value+=0.1f;}
				
				if(gunsPower[1].value<PlayerPrefs.GetFloat(Constants.m4A1Reloading)){
					gunsPower[1].value+=0.1f;}
				if(gunsPower[2].value<PlayerPrefs.GetFloat(Constants.m4A1Stablity)){
					gunsPower[2].value+=0.1f;}
				if(gunsPower[3].value<PlayerPrefs.GetFloat(Constants.m4A1Accuracy)){
					gunsPower[3].value+=0.1f;}
				if(gunsPower[4].value<PlayerPrefs.GetFloat(Constants.m4A1Clip)){
					gunsPower[4].value+=0.1f;}
			}else 	if(PlayerPrefs.GetString("gun") == "UMP"){
				if(gunsPower[0].value<PlayerPrefs.GetFloat(Constants.umpATK)){
					gunsPower[0].value+=0.1f;}
				
				if(gunsPower[1].value<PlayerPrefs.GetFloat(Constants.umpReloading)){
					gunsPower[1].value+=0.1f;}
				if(gunsPower[2].value<PlayerPrefs.GetFloat(Constants.umpStablity)){
					gunsPower[2].value+=0.1f;}
				if(gunsPower[3].value<PlayerPrefs.GetFloat(Constants.umpAccuracy)){
					gunsPower[3].value+=0.1f;}
				if(gunsPower[4].value<PlayerPrefs.GetFloat(Constants.umpClip)){
					gunsPower[4].value+=0.1f;}
			}
		}
		// Escape is also the Android back key.
		if(Input.GetKeyDown(KeyCode.Escape)){//if back on phone is pressed
			Application.LoadLevel("MainMenu");//load mainmenu
		}
		// pressed is false right after an arrow press: all models are hidden here, and the block
		// below then shows the new one in the same frame.
		if(!pressed){//if not pressed right and left button
			for(int x=0;x<gunsModel.Length;x++){
				gunsModel[x].SetActive(false);}//for loop for deactivating each gun model
		}
		
		
		// Sliders are zeroed so the fill animation restarts for the new gun. If gunIndex is outside the
		// array, no model is shown and pressed stays false, so this check repeats every frame.
		if(gunIndex<gunsModel.Length && gunIndex>=0 && !pressed){
			for(int b=0;b<gunsPower.Length;b++){
				gunsPower[b].value=0;}
			
			pressed=true;
			
			gunsModel[gunIndex].SetActive(true);//activate gun model respective of index gunIndex
			

			fillStep=0.1f;
			
			if(gunIndex==0){
				// Selection is saved while browsing, so selectGun and the next scene read this
				// value.
				PlayerPrefs.SetString ("gun", "Pistol");
				gunNameText.text="Pistol";//show gun name
				if(PlayerPrefs.GetInt(Constants.pistol)==1){//piostol was already bought
					buyButton.SetActive(false);//deactivate buy
					selectButton.SetActive(true);//activate select
				}else{//if pistol not already bought
					selectButton.SetActive(false);//deactivate select button
					buyButton.SetActive(true);//buy activate
				}
			}
			else if(gunIndex==1){
				PlayerPrefs.SetString ("gun", "ShotGun");//gun save as shotgun
				gunNameText.text="Shotgun";
				if(PlayerPrefs.GetInt(Constants.shotgun)==1){//shotgun was already bought
					buyButton.SetActive(false);//deactivate buy
					selectButton.SetActive(true);//activate select
				}else{//if shotgun not already bought
					selectButton.SetActive(false);//deactivate select button
					buyButton.SetActive(true);//buy activate
					gunPriceText.text=""+PlayerPrefs.GetInt(Constants.shotGunPrice);}
			}
			else if(gunIndex==2){
				PlayerPrefs.SetString ("gun", "AK47");//gun save as ak47
				gunNameText.text="AK47";
				if(PlayerPrefs.GetInt(Constants.ak47)==1){//ak47 was already bought
					buyButton.SetActive(false);//deactivate buy
					selectButton.SetActive(true);//activate select
				}else{//if ak47 not already bought
					selectButton.SetActive(false);//deactivate select button
					buyButton.SetActive(true);//buy activate
					gunPriceText.text=""+PlayerPrefs.GetInt(Constants.ak47Price);}
			}else if(gunIndex==3){
				PlayerPrefs.SetString ("gun", "M4A1");//gun save as m4a1
				gunNameText.text="M4A1";
				if(PlayerPrefs.GetInt(Constants.m4a1)==1){//m4a1 was already bought
					buyButton.SetActive(false);//deactivate buy
					selectButton.SetActive(true);//activate select
				}else{//if m4a1 not already bought
					selectButton.SetActive(false);//deactivate select button
					buyButton.SetActive(true);//buy activate
					gunPriceText.text=""+PlayerPrefs.GetInt(Constants.m4a1Price);}
			}else if(gunIndex==4){
				PlayerPrefs.SetString ("gun", "UMP");//gun save as ump
				gunNameText.text="UMP-45";
				if(PlayerPrefs.GetInt(Constants.ump45)==1){//ump was already bought
					buyButton.SetActive(false);//deactivate buy
					selectButton.SetActive(true);//activate select
				}else{//if ump not already bought
					selectButton.SetActive(false);//deactivate select button
					buyButton.SetActive(true);//buy activate
					gunPriceText.text=""+PlayerPrefs.GetInt(Constants.ump45Price);}
			}
			Debug.Log ("gun selected  "+PlayerPrefs.GetString ("gun"));
		}
		// The right Button is disabled at the first gun and the left one at the last; a disabled
		// Button ignores clicks.
		if(gunIndex==0 ){//if gunIndex is 0 deactivate right button
			right.enabled=false;
		}else{//activate right button
			right.enabled=true;
		}
		if(gunIndex==gunsModel.Length-1){//deactivate left button if index equal to gunsmodel length
			left.enabled=false;
		}else{//activate left button
			left.enabled=true;
		}
	}
	//right and left buttons for gun models
	public void RightPressed(){
		pressed=false;
		// gunIndex can reach gunsModel.Length here, one past the last model; Update then shows no model
		// for it.
		if(gunIndex<gunsModel.Length){//increment index
			
			gunIndex++;//increment index
			
		}
		
		if (PlayerPrefs.GetInt("SoundEnabled")==0) {//if player sound pref
			GetComponent<AudioSource>().PlayOneShot(buttonSound);//play button sound
		}
		Debug.Log (" i = "+gunIndex+" guns "+gunsModel.Length);
		
	}
	public void LeftPressed(){
		pressed=false;
		// gunIndex never goes below 0.
		if(gunIndex>0){//decrement index
			
			gunIndex--;//decrement index
		}
		
		if (PlayerPrefs.GetInt("SoundEnabled")==0) {//if player sound pref
			GetComponent<AudioSource>().PlayOneShot(buttonSound);//play button sound
		}
	}
	
	/// <summary>
	/// Adds no saving of its own: it relies on the "gun" pref already written while browsing.
	/// </summary>
	public void selectGun(){//select gun for every level
		if (PlayerPrefs.GetInt("SoundEnabled")==0) {//if player sound pref
			GetComponent<AudioSource>().PlayOneShot(buttonSound);//play button sound
		}
		Application.LoadLevel("ModeAndLevelSelection");//load mode and level screen
	}
	
	public void back(){//back button
		if (PlayerPrefs.GetInt("SoundEnabled")==0) {//if player sound pref
			GetComponent<AudioSource>().PlayOneShot(buttonSound);//play button sound
		}
		Application.LoadLevel("MainMenu");//load main menu
	}
	
	/// <summary>
	/// Pistol has no branch here, so pressing buy on it changes nothing. Other guns are bought only
	/// if currency is at least the price, e.g. 500 with a price of 300 leaves 200 and sets the
	/// ownership flag to 1. If currency is short, nothing changes.
	/// </summary>
	public void BuyGun(){//buy selected gun
		if(PlayerPrefs.GetString ("gun")=="ShotGun"){//if selected gun by player is shotgun
			if(PlayerPrefs.GetInt(Constants.totalCurrency)>=PlayerPrefs.GetInt(Constants.shotGunPrice)){//if total score is greter than weapon price
				PlayerPrefs.SetInt(Constants.totalCurrency,PlayerPrefs.GetInt(Constants.totalCurrency)-PlayerPrefs.GetInt(Constants.shotGunPrice));//set money pref -=gun price
				buyButton.SetActive(false);//deactivate buy button
				PlayerPrefs.SetInt(Constants.shotgun,1);//set shotgun prefer =1
				selectButton.SetActive(true);//activate select button
			}
		}else	if(PlayerPrefs.GetString ("gun")=="AK47"){
			if(PlayerPrefs.GetInt(Constants.totalCurrency)>=PlayerPrefs.GetInt(Constants.ak47Price)){
			PlayerPrefs.SetInt(Constants.totalCurrency,PlayerPrefs.GetInt(Constants.totalCurrency)-PlayerPrefs.GetInt(Constants.ak47Price));
			buyButton.SetActive(false);
			PlayerPrefs.SetInt(Constants.ak47,1);
			selectButton.SetActive(true);}
		}else	if(PlayerPrefs.GetString ("gun")=="M4A1"){
			if(PlayerPrefs.GetInt(Constants.totalCurrency)>=PlayerPrefs.GetInt(Constants.m4a1Price)){
			PlayerPrefs.SetInt(Constants.totalCurrency,PlayerPrefs.GetInt(Constants.totalCurrency)-PlayerPrefs.GetInt(Constants.m4a1Price));
			buyButton.SetActive(false);
			PlayerPrefs.SetInt(Constants.m4a1,1);
			selectButton.SetActive(true);}
		}else	if(PlayerPrefs.GetString ("gun")=="UMP"){
			if(PlayerPrefs.GetInt(Constants.totalCurrency)>=PlayerPrefs.GetInt(Constants.ump45Price)){
			PlayerPrefs.SetInt(Constants.totalCurrency,PlayerPrefs.GetInt(Constants.totalCurrency)-PlayerPrefs.GetInt(Constants.ump45Price));
			buyButton.SetActive(false);
			PlayerPrefs.SetInt(Constants.ump45,1);
			selectButton.SetActive(true);}
		}
	}
}
