/*
 * Runs the main menu scene. Start seeds first-run PlayerPrefs defaults and hooks every menu
 * DialogButton's TouchDown_Click_Event to a handler. It also builds a click-sound AudioSource,
 * requests an interstitial, may open the rating dialog and, on Android, creates a native exit
 * dialog. Each handler plays the click sound and then switches scenes through SceneSwitcher, opens
 * an external page, or goes through GooglePlayCenterWrapper sign-in. The static sign-in event then
 * shows achievements until OnDestroy unsubscribes. On Android, Escape requests an exit ad unless
 * the rating dialog is visible.
 */
using UnityEngine;
using System;
using PelderixAdSdk;
using PELDERIXAndroidInApp;

public class MainMenuScript : MonoBehaviour {

	/// <summary>
	/// Static, so it keeps its value when this scene reloads. It is true only for the first Start
	/// after launch or after quit, which picks the "MainMenu" interstitial placement instead of
	/// "BackToMenu".
	/// </summary>
	static bool isAppLaunch = true;
	AudioClip sound_mainMenu;
	AudioClip sound_buttonClick;
	AudioSource audio_button;
	GameObject ratingDialog;
	/// <summary>
	/// index is the current level number, starting at 1. It builds both the "l{level}m{mission}"
	/// unlock keys and the "Level{n}" scene name.
	/// </summary>
	int index = 1, missionIndex = 1;

	DialogButton button_likeit;
	DialogButton button_notnow;
	DialogButton button_bug;

	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;
	GameObject lockedMissionDialog;
	public GameObject[] briefArray;
	GameObject selectedMission;
	TextMesh text_cash;
	TextMesh text_rank;
	// SceneSwitcher Script Handler
	SceneSwitcher sceneSwitcher;
	
	void OnApplicationQuit()
	{
		Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
		MelrovikAds.onApplicationQuit ();
		isAppLaunch = true;		
	}
	void OnApplicationPause(bool pause)
	{
		MelrovikAds.onApplicationPause (pause);
	}
	
	void OnApplicationResume()
	{
		MelrovikAds.onApplicationResume ();
	}
	void Start()
	{ 		
		MelrovikAds.destroyBanners ();
		MelrovikAds.logScreen ("MainMenu");

		// Keep the screen from sleeping during the game
		Screen.sleepTimeout = -1;	

		GameConstants.isAttacked = false;
		// Unity ***: Checking if Game is played on the device for the first time.
		if (GameConstants.SelectedWeaponName.Equals(string.Empty)) {
			
			// An empty weapon name is treated as a first run. Rifle is written to PlayerPrefs and
			// to GameConstants so both agree.
			PlayerPrefs.SetString ("Selected Gun", "Rifle");
			GameConstants.SelectedWeaponName = "Rifle";
		}
		// Unity ***: Checking if Game is played on the device for the first time.
		if(PlayerPrefs.GetInt("unlockedlevels", 0) == 0){
			// A stored 0 or a missing key becomes 1, so at least one level is always unlocked. Any
			// higher stored value is kept.
			PlayerPrefs.SetInt ("unlockedlevels", 1);
		}
		
		
		// Needs an active object named SceneSwitcher in the scene. If Find returns null, this line
		// throws.
		sceneSwitcher = GameObject.Find ("SceneSwitcher").GetComponent<SceneSwitcher> ();
		// Unity ***: First mission of each level is always unlocked
		PlayerPrefs.SetInt ("l1m1", 1);
		// These keys are rewritten on every Start. Since the value is always 1, the first mission
		// of each level stays unlocked.
		PlayerPrefs.SetInt ("l2m1", 1);
		PlayerPrefs.SetInt ("l3m1", 1);
		
		// Every visit to the menu resets the chosen level to Level1.
		PlayerPrefs.SetString ("selectedLevel", "Level1");
		
		// Unity ***: Play Button handler
		GameObject.Find ("PlayButton").GetComponent<DialogButton> ().TouchDown_Click_Event += playButton_OnClickListener;	
		// Unity ***: More Button handler
		GameObject.Find ("MoreButton").GetComponent<DialogButton> ().TouchDown_Click_Event += moreButton_OnClickListener;
		// Unity ***: Rate Us Button handler
		GameObject.Find ("RateUsButton").GetComponent<DialogButton> ().TouchDown_Click_Event += RateusButton_OnClickListener;		
		
		// Unity ***: Store Button handler
		GameObject.Find ("StoreButton").GetComponent<DialogButton> ().TouchDown_Click_Event += storeButton_OnClickListener;	
		// Unity ***: Facebook like Button handler
		GameObject.Find ("FBlike").GetComponent<DialogButton> ().TouchDown_Click_Event += fblikeButton_OnClickListener;	
		
		// Unity ***: Game Center Button handler
		GameObject.Find ("GameCenter").GetComponent<DialogButton> ().TouchDown_Click_Event += GameCenterButton_OnClickListener;	
		// Unity ***: Achievements Button handler
		GameObject.Find ("Achievements").GetComponent<DialogButton> ().TouchDown_Click_Event += AchievementButton_OnClickListener;	
		
		// This is a static event, so it outlives the scene. OnDestroy removes the subscription so
		// a destroyed menu stops receiving sign-in callbacks.
		GooglePlayCenterWrapper.onSignInSucceededEvent += onSignInSucceededEventListener;
		// Unity ***:Locked Mission Dialog 
		lockedMissionDialog = GameObject.Find ("LockedMissionDialog");
		// GameObject.Find only returns active objects, so the locked-mission dialog must be active
		// when Start runs for its OkButton to be wired.
		lockedMissionDialog.transform.FindChild ("OkButton").GetComponent<DialogButton> ().TouchDown_Click_Event += lockedMissionOkButton_OnClickListener;
		
		
		
		// Unity ***: Initialize Sound 
		sound_buttonClick = (AudioClip)Resources.Load ("Sound/Button Click2", typeof(AudioClip));
		// Unity ***: Add Audio source Component
		audio_button = transform.gameObject.AddComponent<AudioSource> ();
		// Unity ***: Setting up values to Audio Source
		
		audio_button.clip = sound_buttonClick;
		// The clip is only played through PlayOneShot in PlayButtonSound. Nothing plays on awake
		// or loops.
		audio_button.playOnAwake = false;
		audio_button.Stop ();
		audio_button.loop = false;
		audio_button.volume = 1;
		audio_button.rolloffMode = AudioRolloffMode.Linear;
		if (isAppLaunch) {
			MelrovikAds.getInterestitial ("MainMenu");
			isAppLaunch = false;		
		} else {
			MelrovikAds.getInterestitial ("BackToMenu");
		}
		// Unity ***: Finding RatingDialog game Object
		ratingDialog = GameObject.Find ("RatingDialog");
		ratingDialog.SetActive (false);
		
		// A stored 1 shows the rating dialog and passes this menu's GameObject to showRateUs by
		// SendMessage. The Play, More and Store buttons are disabled while it shows.
		if (PlayerPrefs.GetInt ("rateus", 0) == 1 && PlayerPrefs.GetInt ("rateus", 0) != -1) {
			ratingDialog.SetActive (true);
			ratingDialog.SendMessage ("showRateUs", transform.gameObject);
			// Unity ***: Disable Main Menu Buttons
			EnableButtons (false);
			
		}
		// A stored 2 is reset to 0. The Save below commits this change together with the earlier
		// defaults.
		if (PlayerPrefs.GetInt ("rateus", 0) == 2) {
			PlayerPrefs.SetInt("rateus", 0);
		}
		PlayerPrefs.Save ();
		
		// Unity ***: Creating Exit DIalog Object
		
		if(Application.platform == RuntimePlatform.Android){
			// Android only: takes the Java class's static instance and asks it to create the exit
			// dialog once per Start.
			exitClass = new AndroidJavaClass ("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");
			exitClassObject.Call("CreateExitDialog");
		}
	}
	
	/// <summary>
	/// Only Play, More and Store are toggled. The Rate, Facebook, Game Center and Achievements
	/// buttons stay as they are.
	/// </summary>
	public void EnableButtons(bool val){
		
		GameObject.Find ("PlayButton").GetComponent<DialogButton> ().SetActive (val);
		GameObject.Find ("MoreButton").GetComponent<DialogButton> ().SetActive (val);
		GameObject.Find ("StoreButton").GetComponent<DialogButton> ().SetActive (val);
		
	}
	
	//===========================================================================
	// Unity ***: Handling Game Center 
	//===========================================================================
	public void GameCenterButton_OnClickListener (GameObject obj){
		PlayButtonSound();
		
		// If not signed in, this starts sign-in, and achievements appear later through
		// onSignInSucceededEventListener. If already signed in, the click only plays the sound.
		if (!GooglePlayCenterWrapper.isSignedIn()){
			
			GooglePlayCenterWrapper.beginSignIn ();
			Debug.Log ("Unity ***  Signing In ");
		}	
		
	}
	
	// Unity ***: Google Play listener
	public void onSignInSucceededEventListener () {	
		PlayButtonSound ();
		GooglePlayCenterWrapper.showAcievements ();		
	}
	
	void OnDestroy () {
		GooglePlayCenterWrapper.onSignInSucceededEvent -= onSignInSucceededEventListener;
	}
	
	void AchievementButton_OnClickListener(GameObject sender) {
		PlayButtonSound ();
		// Signed in means achievements open at once. Otherwise sign-in starts, and the success
		// event opens them afterwards.
		if (GooglePlayCenterWrapper.isSignedIn()){			
			GooglePlayCenterWrapper.showAcievements ();
			Debug.Log (" Unity *** showLeaderboard   ");
		} else {
			GooglePlayCenterWrapper.beginSignIn();
			Debug.Log ("Unity ***  Signing In " );
		}
	}
	
	void missionSelectionButton_OnClickListener(GameObject sender){
		PlayButtonSound();
		// The local index is the mission number from Tagging and hides the level field, which is
		// reached through this.index. For example, level 2 and tag 3 read key "l2m3", and only a
		// stored 1 counts as unlocked.
		int index = sender.GetComponent<DialogButton>().Tagging;
		if(PlayerPrefs.GetInt("l"+this.index+"m"+index)==1){
			GameConstants.levelNo = this.index;
			selectedMission.GetComponent<DialogButton>().Normal();
			sender.GetComponent<DialogButton>().Selected();
			selectedMission = sender;
		}
		else{
			sender.GetComponent<DialogButton>().Normal();
			// A locked mission shows the dialog and disables the DialogButton on every active
			// "Button"-tagged object. Each such object must have a DialogButton.
			// lockedMissionOkButton_OnClickListener enables them again.
			lockedMissionDialog.SetActive(true);
			
			// Unity ***: Disable Mission Selection Buttons
			GameObject[] buttons= GameObject.FindGameObjectsWithTag("Button");
			for(int i=0,len=buttons.Length;i<len;i++ ){
				GameObject button = buttons[i];
				button.GetComponent<DialogButton>().SetActive(false);
			}
			
		}
	}
	
	public void lockedMissionOkButton_OnClickListener(GameObject sender){
		PlayButtonSound ();
		// Collects the tagged buttons before hiding the dialog, then sets all of them active
		// again.
		GameObject[] buttons= GameObject.FindGameObjectsWithTag("Button");
		int len = buttons.Length;
		lockedMissionDialog.SetActive(false);
		// Unity ***: Enable Mission Selection Buttons		
		for(int i=0;i<len;i++ ){
			GameObject button = buttons[i];
			button.GetComponent<DialogButton>().SetActive(true);
		}	
		
	}
	
	public void RateusButton_OnClickListener(GameObject sender){
		
		// On Android this opens the Play Store details page for PACKAGE_NAME. Other platforms only
		// play the click sound.
		if(Application.platform == RuntimePlatform.Android){
			
			PlayButtonSound();
			
			Application.OpenURL("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);		
			
		}else{
			
			PlayButtonSound();
			
		}
		
	}

	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
            // Only on Android, and only while this object is active. While the rating dialog is
            // visible, Escape does nothing here.
            if (Application.platform == RuntimePlatform.Android && transform.gameObject.activeSelf)
            {
				if(ratingDialog!=null){
					
					if(ratingDialog.activeSelf){
						
					}else{
						// Show exit ad if RatingDialog is not active
						MelrovikAds.getExitAd ("MainMenu");
					}
					
				}else{
					// Show exit ad if RatingDialog is null
					MelrovikAds.getExitAd ("MainMenu");
				}
				
				
			}
		}
	 
	}
	
	
	//===========================================================================
	// Unity ***: Handling Main Screen Button Events
	//===========================================================================
	
	void playButton_OnClickListener(GameObject obj){
		sceneSwitcher.LoadLevelSelectionScene (sceneSwitcher.GetMainMenuScene ());
		
		PlayButtonSound();
	}
	
	void GameStartButton_OnClickListener(GameObject sender){	
		PlayButtonSound();
		// Builds the level name from the field, so index 1 gives "Level1". It is saved before
		// WeaponSelectionScene loads.
		PlayerPrefs.SetString ("selectedLevel","Level"+index);
		PlayerPrefs.Save ();		
		Application.LoadLevel ("WeaponSelectionScene");
		
	}
	
	void storeButton_OnClickListener(GameObject sender){
		sceneSwitcher.LoadWeaponSelectionScene (sceneSwitcher.GetMainMenuScene ());
		PlayButtonSound();

	}
	
	void moreButton_OnClickListener(GameObject obj){		
		PlayButtonSound();
		Application.OpenURL (AdNetworkID_Android.MORE_APPS_URL);
		
	}
	
	void fblikeButton_OnClickListener(GameObject sender){
		
		PlayButtonSound ();		
		Application.OpenURL ("https://www.facebook.com/ExampleGameStudio");
	}
	
	void feedbackButton_OnClickListener(GameObject obj){
		
		PlayButtonSound();
		SendFeedbackMail();
		// The Flurry event is logged only on Android and iPhone. The mail is requested on every
		// platform.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			FlurryAgent.Instance.logEvent("Feedback Button Clicked");
		}
		
	} 
	
	public void SendFeedbackMail()
	{
		AndroidJavaClass emailClass = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
		AndroidJavaObject emailObject = emailClass.CallStatic<AndroidJavaObject>("instance");
		// Calls the Java sendEmail with the subject, package name and version constants plus the
		// recipient address.
		emailObject.Call("sendEmail", AdNetworkID_Android.EMAIL_SUBJECT, AdNetworkID_Android.PACKAGE_NAME, AdNetworkID_Android.EMAIL_VERSION, "feedback@studio.example");
		
	}
	
	//===========================================================================
	// Unity ***:Sound
	//===========================================================================
	void PlayButtonSound(){
		// PlayOneShot lets quick repeated clicks overlap instead of restarting the clip.
		audio_button.PlayOneShot (sound_buttonClick);
	}
}
