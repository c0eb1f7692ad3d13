/*
 * Shows the player's cash and unlocked-level count and sells cash offers through in-app purchases.
 * Start wires the back button and every child of offerButtons. An offer click turns the button's
 * Tagging into a product id and hands it, with this component, to AndroidInAppPurchases.
 * PurchaseSuccessful adds cash for the four known offer ids, then refreshes the label and clears
 * GameConstants.purchasingWeapon. The back button and Android Escape both return to weapon
 * selection through SceneSwitcher.
 */
using UnityEngine;
using PelderixAdSdk;
using PELDERIXAndroidInApp;
public class MoreScene : MonoBehaviour {

	AudioClip buttonClick;
	GameObject backButton;
	Camera cam;
	int index=0;
	AudioClip sound_buttonClick;
	AudioSource audio_button;
	TextMesh text_total_cash;
	TextMesh text_rank;
	Vector3 pos;
	public AudioClip music_background;
	public GameObject offerButtons;
	int totalCash;
	int totalRank;
	int[] offersArray = {950,4500,14500,29000,49000};
	// SceneSwitcher Script Handler
	SceneSwitcher sceneSwitcher;
	void Awake()
	{

		// These labels are found in Awake so they exist before Start sets and fills them.
		text_total_cash = GameObject.Find ("text_total_cash").GetComponent<TextMesh> ();

		text_rank = GameObject.Find ("text_total_rank").GetComponent<TextMesh> ();
		

	}
	void Start () {

		sceneSwitcher = GameObject.Find ("SceneSwitcher").GetComponent<SceneSwitcher> ();

		MelrovikAds.logScreen ("More Scene");

		text_total_cash.gameObject.SetActive (true);
		
		text_rank.gameObject.SetActive (true);
		
		totalCash = PlayerPrefs.GetInt ("totalcash");
		
		// "n0" adds group separators and no decimals, so 12500 shows as "12,500" under an English
		// culture.
		text_total_cash.text = "" + totalCash.ToString ("n0");
		
		totalRank = PlayerPrefs.GetInt ("rank");
		
		// The rank label shows the unlocked-level count, with 1 when the key is missing.
		text_rank.text = "" + PlayerPrefs.GetInt ("unlockedlevels", 1) + "";


	
		cam = GameObject.FindGameObjectWithTag ("HUDCamera").GetComponent<Camera> ();
		backButton=GameObject.Find ("Back Btn");
		backButton.GetComponent<DialogButton>().TouchDown_Click_Event+=backButton_OnClickListener;

		
		sound_buttonClick = (AudioClip)Resources.Load ("Sound/Button Click2", typeof(AudioClip)); 	
		// Unity ***: Add Audio source Component 
		audio_button = transform.gameObject.AddComponent<AudioSource>(); 
		// Unity ***: Setting up values to Audio Source
		audio_button.clip = sound_buttonClick;
		audio_button.playOnAwake	= false;			
		audio_button.Stop();		
		audio_button.loop	= false;		
		audio_button.volume = 1.0f;
		audio_button.rolloffMode = AudioRolloffMode.Linear;


		// Each direct child of offerButtons needs a DialogButton. Its Tagging chooses which offer
		// it buys.
		for(int i=0;i<offerButtons.transform.childCount;i++){

			GameObject button = offerButtons.transform.GetChild(i).gameObject;

			button.GetComponent<DialogButton>().TouchDown_Click_Event+= offerButton_OnClick;



		}



	}
	public void offerButton_OnClick(GameObject sender){
		int index  = sender.GetComponent<DialogButton> ().Tagging;

		// For example, Tagging 2 produces PACKAGE_NAME + ".offer2".
		handlerIAPItem (AdNetworkID_Android.PACKAGE_NAME + ".offer"+index);	

	}

	public void handlerIAPItem (string id)
	{
	
		AndroidInAppPurchases.PurchaseItem(id, this); 

	}

	



	// Use this for updating the GUI.
	public void PurchaseSuccessful ( string Id) {

		// Credits: offer1 adds 5000, offer2 10000, offer3 25000 and offer4 50000. Any other id
		// adds nothing but still refreshes the label and logs.
		if (Id.Equals (AdNetworkID_Android.PACKAGE_NAME + ".offer1")) {
			
			
			PlayerPrefs.SetInt("totalcash", (PlayerPrefs.GetInt("totalcash",0)+5000));
			
			
		} else if (Id.Equals (AdNetworkID_Android.PACKAGE_NAME + ".offer2")) {
			
			PlayerPrefs.SetInt("totalcash" , (PlayerPrefs.GetInt("totalcash",0)+10000));
			

		} else if (Id.Equals (AdNetworkID_Android.PACKAGE_NAME + ".offer3")) {

			PlayerPrefs.SetInt("totalcash", (PlayerPrefs.GetInt("totalcash",0)+25000));

		} else if (Id.Equals (AdNetworkID_Android.PACKAGE_NAME + ".offer4")) {

			PlayerPrefs.SetInt("totalcash", (PlayerPrefs.GetInt("totalcash",0)+50000));

		}
		
		// The total is read back from PlayerPrefs, so the label matches the stored total.
		totalCash = PlayerPrefs.GetInt ("totalcash");
		
		text_total_cash.text = "" + totalCash.ToString ("n0");

		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			
			FlurryAgent.Instance.logEvent (Id + "  purchased");
		}


		GameConstants.purchasingWeapon = false;

	}
	public void StoreFailPurchaseEventListener(){

		GameConstants.purchasingWeapon = false;
	}




	public void backButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound ();
		sceneSwitcher.LoadWeaponSelectionScene (sceneSwitcher.GetMoreScene ());
	}



	void Update () {

		if(Input.GetKeyUp(KeyCode.Escape))
		   {
			if (Application.platform == RuntimePlatform.Android)
			{
				
				// A null sender is passed; the handler does not read it.
				backButton_OnClickListener(null);
			
			}
		}

	}
	
	void PlayButtonSound(){
		
		
		audio_button.PlayOneShot(sound_buttonClick);
	}
	
}
