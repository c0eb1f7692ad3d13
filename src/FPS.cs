/*
 * Runs a touch-driven shooting level with a zoomable scope. Start reads the current level's
 * mission data and the selected weapon, wires the dialog buttons, and builds the audio sources and
 * HUD. It then starts the clock and pauses at once behind the objective dialog until Begin is
 * pressed. Each frame, Update counts the clock down and turns touches, or mouse and Space, into
 * zoom, reload and fire actions. A shot raycasts from the camera and applies damage to the animal
 * it hits. Static GameConstants flags and PlayerPrefs keys are shared with other scripts, and a
 * level ends in MissionSuccessfull or MissionFailed, which freeze time until a dialog button loads
 * a scene.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using System.Linq;

public class FPS : MonoBehaviour {
	
	public float fireRate = 0.5f;
	
	public float speed = 120f;
	
	/// <summary>
	/// Horizontal and vertical camera limits; Start replaces these initial values with the offsets
	/// on the scene's CameraParams object.
	/// </summary>
	float minX = 290;
	
	
	
	float maxX = 359;
	
	
	
	float minY = -80;
	
	
	
	float MaxY = 70;
	
	
	
	/// <summary>
	/// Set to 150 on every shot fired and to 0 once the final kill is registered.
	/// </summary>
	int bulletSpeed = 130;
	
	/// <summary>
	/// Rounds left in the current magazine. Each shot decrements it, ReloadCompleteEvent refills it
	/// to the weapon's fixed capacity, and checkforReload can take it down to -1.
	/// </summary>
	public int bulletsPerMagazine = 30;
	
	/// <summary>
	/// Reserve count; firing is allowed only while totalBullets + bulletsPerMagazine is above zero.
	/// </summary>
	public int totalBullets = 20;
	
	/// <summary>
	/// Remaining health bars. DoDamage hides healthBars[health-1] and fails the mission instead
	/// when the last bar would go.
	/// </summary>
	public int health = 10;
	
	/// <summary>
	/// Countdown between health losses. Starting at 1, the second DoDamage call costs a bar; after
	/// that every sixth call does, because it resets to 5 and only triggers below 0.
	/// </summary>
	public int healthHitOffset = 1;
	
	int pointsDivider = 1;
	
	/// <summary>
	/// Cleared after the first shot, which swaps in the gameplay background music and, on level 3,
	/// may start the deer running.
	/// </summary>
	bool isFirstBullet = true;
	
	public Transform nosel;
	
	
	public GameObject LoadingBackground;
	
	int fireCount = -1;
	
	/// <summary>
	/// Viewport point (0 to 1 on each axis, origin bottom-left) from which Update casts the aiming
	/// ray; 0.48 and 0.54 put it slightly left of and above the screen centre.
	/// </summary>
	public float xFac = 0.48f;
	
	public float yFac = 0.54f;
	
	public GameObject prefab_timer;
	
	
	
	/// <summary>
	/// Time.time after which the next shot may fire; each shot sets it to Time.time + fireRate,
	/// e.g. 0.5 s later for the Dragonov.
	/// </summary>
	internal float nextFire;
	
	public bool canZoom = true;
	
	GameObject objectiveDialog;
	
	/// <summary>
	/// When true, a held fire press keeps firing at fireRate with a per-weapon delay. When false,
	/// each press fires once and checkforReload handles an empty magazine.
	/// </summary>
	public bool isAssault = true;
	
	
	//Audio Stuff
	AudioSource audio_slowBullet;
	
	AudioSource audio_weaponReload;
	
	AudioSource audio_gamePlayBackgroundMusic;
	
	public AudioClip sound_fire;
	
	AudioClip sound_explosion1;
	
	AudioClip sound_slowBullet;
	
	AudioClip sound_metalHit;
	
	AudioClip sound_buildingHit;
	
	AudioClip sound_reloadWeapon;
	
	AudioClip sound_reloadWeapon1;
	
	AudioClip sound_scoreCounter;
	
	AudioClip sound_gameplayBackgroundMusic;
	
	Vector3 origionalPos;
	
	string achievement;
	
	

	
	
	//GUI Stuff	
	
	float rotAngle;
	
	GUISkin timeFont;
	
	public GameObject[] Detonators;
	
	RaycastHit hit;
	
	Ray ray;
	
	/// <summary>
	/// Cleared while a zoom tween or a reload is under way. Update reads no input while it is
	/// false, and ZoomInCompleteEvent2, zoomOut or ReloadCompleteEvent set it back.
	/// </summary>
	bool enableZoomButtonClick = true;
	
	/// <summary>
	/// Requested zoom state, toggled by the zoom button. It stays true through a reload so that
	/// ReloadCompleteEvent can zoom back in.
	/// </summary>
	bool isZoom;
	
	bool isZooming;
	
	public Texture2D crosshair;
	
	public Texture2D crosshair2;
	
	public Texture2D selectedCrosshair;
	
	public Texture2D fireButton;
	
	public Texture2D zoomButton;
	
	public Texture2D reloadButton;
	
	public Texture2D zoomGear1;
	
	public Texture2D zoomGear2;
	
	Texture2D leftArrow;
	
	Texture2D rightArrow;
	
	public Texture2D bar_score;
	
	public GUISkin skin_text_score;
	
	Rect fireButtonRect;
	
	Rect zoomButtonRect;
	
	Rect leftArrowRect;
	
	Rect rightArrowRect;
	
	Rect reloadButtonRect;
	
	float rotationX;
	
	float rotationY;
	
	/// <summary>
	/// Full magazine size from SetWeaponStats; the reload button works only while the magazine
	/// differs from it.
	/// </summary>
	int totalBulletsPerMagazine;
	
	float minutes;
	
	/// <summary>
	/// Latest elapsed count read from gameTimer in Update; checkMissionTime also reads it.
	/// </summary>
	int seconds;
	
	SpriteRenderer d;
	
	GameObject scope;
	
	GameObject prefab_muzzle;
	
	GameObject prefab_bullet;
	
	GameTimer gameTimer;
	
	bool isReloading;
	
	GameObject objectiveText;
	
	GameOverDialog gameOverDialog;
	
	GamePauseDialog gamePauseDialog;
	
	
	DialogButton pauseButton;	
	
	TextMesh text_kills;
	
	TextMesh text_time;
	
	TextMesh text_points;
	
	TextMesh pause_objective_text;
	
	GameObject[] healthBars;
	
	GameObject Main_Text_Level;
	
	GameObject Main_Text_Score;
	
	 
	public float reloadTime;
	
	public int numOfBullets;
	
	Rect crossHairRect;

	int killCount;
	
	public GameObject muzzlePrefab;
	
	int pointsCount; 
	
	AudioClip sound_buttonClick;
	
	Vector3 previousPosition;
	
	public Hashtable missionList ;
	
	bool isFireBtnPressed;
	
	float xx, yy;
	
	/// <summary>
	/// Remaining level clock as minutes plus a seconds base. The displayed seconds are ss minus
	/// elapsed, and ss grows by 60 each time a minute is borrowed from mm.
	/// </summary>
	int ss, mm;
	
	int totalHeadshots;
	
	/// <summary>
	/// Kills still needed for each mission type, copied from LevelSelection. A matching kill
	/// decrements one, and their sum reaching 0 ends the mission.
	/// </summary>
	int normalKills;
	
	int headshotKill;
	
	int headshotsKillInRow;
	
	/// <summary>
	/// Time limit for the kills; when both are 0, checkMissionTime treats the level as having no
	/// limit.
	/// </summary>
	int minutesTokill;
	
	int secondsTokill;
	
	int deersEscaped;
	
	string targetName;
	
	
	GameObject zoomBarButton;
	
	bool isZoomBarButtonSelected;
	
	GameObject kill_text;
	
	GameObject pause;
	
	/// <summary>
	/// Number shown after the slash of the kill counter, taken from the first positive kill
	/// requirement.
	/// </summary>
	int totalKillsToMake;
	
	/// <summary>
	/// Delay passed to PlayDelayed in StartLoadingWeapon; Start sets it per weapon.
	/// </summary>
	float startLoadingDelay;
	
	
	//new camera setting
	
	Vector2 rotValue = Vector2.zero;
	
	Vector2 prevRotValue = Vector2.zero;
	
	
	
	/// <summary>
	/// True only while the camera is actually zoomed. zoomOut returns early when it is false, so
	/// the field of view is never widened twice.
	/// </summary>
	bool isZoomIn = false;
	
	float minCamOffsetX;
	
	float maxCamOffsetX;
	
	float minCamOffsetY;
	
	float maxCamOffsetY;
	
	float rotX, rotY;
	
	TextMesh bulletsText;
	
	TextMesh totalBulletsText;
	
	GameObject dinoHealth;
	
	/// <summary>
	/// Damage per body hit, sent to DinoHealth through reduceHealth; head hits send twice this
	/// value.
	/// </summary>
	public int gunPower;
	
	bool isFiring;
	
	float sx, sy;
	
	float maxOffsetX, maxOffsetY;
	
	
	
	
	// Use this for initialization
	void Start () 
	{
		// Requests a banner ad and logs the level played; on level 9 all banners are destroyed
		// right after.
		PelderixAdSdk.MelrovikAds.getBanner("GamePlay",PelderixAdSdk.MelrovikAds.BannerTopLeftPosition,false);
		PelderixAdSdk.MelrovikAds.logScreen("LevelPlayed: "+GameConstants.levelNo);
		
		if(GameConstants.levelNo == 9){
			PelderixAdSdk.MelrovikAds.destroyBanners();
		}
		// Level tables are indexed by levelNo - 1, so levelNo is 1-based. targetName later decides
		// whether a lethal shot hit the right animal.
		targetName = LevelSelection.targetNames [GameConstants.levelNo-1];
		
		
		
		xx = transform.eulerAngles.y;
		yy = transform.eulerAngles.x;
		
		minX = GameObject.Find ("CameraParams").GetComponent<CameraParams> ().minCamOffsetX;
		maxX = GameObject.Find ("CameraParams").GetComponent<CameraParams> ().maxCamOffsetX;
		minY = GameObject.Find ("CameraParams").GetComponent<CameraParams> ().minCamOffsetY;
		MaxY = GameObject.Find ("CameraParams").GetComponent<CameraParams> ().maxCamOffsetY;
		
		
		rotX = transform.parent.parent.localEulerAngles.x;
		rotY = transform.parent.parent.localEulerAngles.y;
		
		// Captured once so that movePlayerLeft and movePlayerRight can keep the rig within 2 units
		// of this x.
		origionalPos = transform.root.position;
		
		GameConstants.gameComplete = false;
		GameConstants.Reset ();
		
		
		
		normalKills = LevelSelection.normalKill [GameConstants.levelNo - 1];
		headshotKill = LevelSelection.headshotKill [GameConstants.levelNo - 1];
		headshotsKillInRow = LevelSelection.headshotRowKill [GameConstants.levelNo - 1];
		minutesTokill = LevelSelection.minutesToKill [GameConstants.levelNo - 1];
		secondsTokill = LevelSelection.secondsToKill [GameConstants.levelNo - 1];
		deersEscaped = 0;
		
		GameConstants.currentObjectiveText = LevelSelection.missionObjectives [GameConstants.levelNo - 1];
		GameConstants.currentObjectivePrice = LevelSelection.missionPrice [GameConstants.levelNo - 1];
		ss = LevelSelection.timeSeconds [GameConstants.levelNo - 1];
		mm = LevelSelection.timeMinutes [GameConstants.levelNo - 1];
		// The kill counter follows the first positive requirement in the order normal kills,
		// headshots, headshots in a row; e.g. normalKills 0 and headshotKill 3 give a target of 3.
		if (normalKills > 0) {
			totalKillsToMake = normalKills;
		} else if (headshotKill > 0) {
			totalKillsToMake = headshotKill;
		} else {
			totalKillsToMake = headshotsKillInRow;
		}
		
		
		zoomGear1 = Resources.Load("Images/Gameplay/zoomgear1", typeof(Texture2D)) as Texture2D;
		zoomGear2 = Resources.Load("Images/Gameplay/zoomgear2", typeof(Texture2D)) as Texture2D;
		
		totalHeadshots = 0;
		
		
		missionList = new Hashtable ();
		
		missionList.Add("l1m1", 10);
		missionList.Add("l1m2", 25);
		missionList.Add("l1m3", 30);
		missionList.Add("l2m1", 20);
		missionList.Add("l2m2", 30);
		missionList.Add("l2m3", 40);
		missionList.Add("l3m1", 15);
		missionList.Add("l3m2", 30);
		missionList.Add("l3m3", 35);
		
		
		
		GameConstants.isShowingObjective = true;
		
		// Each object tagged Area is handed this component. Pausing, showObjective, Begin and
		// Resume later pause or resume all of them together.
		GameObject[] m_Areas = GameObject.FindGameObjectsWithTag("Area");
		
		foreach (GameObject areas in m_Areas)
		{
			Area a = areas.GetComponent<Area>();
			a.SetPlayer(this.gameObject.GetComponent<FPS>());
		}
		GameConstants.totalKills = PlayerPrefs.GetInt("totalkills",0);
		GameConstants.totalCash = PlayerPrefs.GetInt("totalcash",0);
		healthBars = GameObject.FindGameObjectsWithTag("HealthBar");
		GameObject hs = GameObject.Find("HeadshotText");
		// The headshot label starts fully transparent.
		hs.renderer.material.color = new Color(1,1,1,0);
		
		
		gamePauseDialog = GameObject.Find("GamePauseDialog").GetComponent<GamePauseDialog>();
		gameOverDialog = GameObject.Find("GameOverDialog").GetComponent<GameOverDialog>();
		objectiveText = GameObject.Find("ObjectiveText");
		
		pauseButton = GameObject.Find("PauseButton").GetComponent<DialogButton>();
		// The pause button is looked up twice: once for its DialogButton event, and once as the
		// object kept hidden until Begin is pressed.
		pauseButton.TouchDown_Click_Event+=PauseButton_OnClick;
		pause = GameObject.Find("PauseButton");
		pause.SetActive(false);
		
		gamePauseDialog.pause_resume_button.TouchDown_Click_Event += ResumeGameButton_OnClick;
		gamePauseDialog.pause_quit_button.TouchDown_Click_Event += QuitButton_OnClick;
		gamePauseDialog.pause_restart_button.TouchDown_Click_Event += RestartButton_OnClick;
		
		gameOverDialog.quitButton.TouchDown_Click_Event += QuitButton_OnClick;
		gameOverDialog.restartButton.TouchDown_Click_Event += RestartButton_OnClick;
		// On the game-over dialog, the next button is routed to the same handler as quit.
		gameOverDialog.nextButton.TouchDown_Click_Event += QuitButton_OnClick;
		gameOverDialog.mainmenu.TouchDown_Click_Event += MainMenuButton_OnClick;
		
		
		
		
		gameOverDialog.SetTargetObjectiveText(GameConstants.currentObjectiveText);
		gameOverDialog.SetRewardValue(GameConstants.currentObjectivePrice.ToString("n0"));
		gamePauseDialog.SetTargetObjectiveText(GameConstants.currentObjectiveText);
		
		// The loading overlay is created but hidden; OnGUI draws nothing while it is active.
		LoadingBackground = (GameObject)Instantiate(Resources.Load("Prefabs/Loading", typeof(GameObject)));
		LoadingBackground.SetActive(false);
		
		
		// Deactivating the prefab asset makes its copies spawn inactive, so the final-shot bullet
		// in Update is activated explicitly.
		prefab_bullet = (GameObject)Resources.Load("Models/Bullet", typeof(GameObject));
		prefab_bullet.SetActive(false);
		
		
		kill_text = GameObject.Find("Text_Kill");
		
		TextMesh tm = kill_text.GetComponent<TextMesh> ();
		if (normalKills > 0) {
			tm.text = "0"+"/"+normalKills;	
		} else if (headshotKill > 0) {
			tm.text = "0"+"/"+headshotKill;	
		} else {
			tm.text = "0"+"/"+headshotsKillInRow;	
		}
		
		
		// Subscribed here and removed in OnDestroy, so a sign-in that finishes later still unlocks
		// the pending achievement.
		GooglePlayCenterWrapper.onSignInSucceededEvent += onSignInSucceededEventListener;
		
		
		
		
		
		selectedCrosshair = crosshair;
		crossHairRect = new Rect(Screen.width/2- Utils.getX(selectedCrosshair.width)/2/1.2f, Screen.height/2- Utils.getY(selectedCrosshair.height)/2/1.16f, Utils.getX(selectedCrosshair.width)/1.7f,Utils.getY(selectedCrosshair.height)/1.7f);
		
		Main_Text_Level = GameObject.Find("Text_Level");
		Main_Text_Score = GameObject.Find("Text_Score");
		
		Main_Text_Score.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("totalcash",0).ToString("n0");
		
		Main_Text_Level.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("totalrank",0)+"";
		
		// This overwrites the rank written just above, so the label ends up showing the level
		// number.
		Main_Text_Level.GetComponent<TextMesh>().text = GameConstants.levelNo+"";
		
		
		Main_Text_Level.SetActive(false);
		Main_Text_Score.SetActive(false);
		
		
		sound_buttonClick = (AudioClip)Resources.Load("Sound/Button Click2", typeof(AudioClip));
		pause_objective_text = GameObject.Find("pause_objective_text").GetComponent<TextMesh>();
		pause_objective_text.gameObject.SetActive(false);
		
		text_time = GameObject.Find("Text_Time").GetComponent<TextMesh> ();
		
		prefab_timer = GameObject.Find("Timer");
		
		gamePauseDialog.Hide();
		gameOverDialog.Hide();
		
		
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
		
		
		sound_explosion1 = (AudioClip) Resources.Load("Sound/NearExplosionA", typeof (AudioClip));
		sound_slowBullet = (AudioClip) Resources.Load("Sound/Slow Bullet shoot sound effect1", typeof (AudioClip));
		sound_reloadWeapon = (AudioClip) Resources.Load("Sound/Gun Loading", typeof (AudioClip));
		sound_reloadWeapon1 = (AudioClip) Resources.Load("Sound/Gun Loading1", typeof (AudioClip));
		sound_scoreCounter = (AudioClip) Resources.Load("Sound/countdown", typeof (AudioClip));
		sound_gameplayBackgroundMusic = (AudioClip) Resources.Load("Sound/EnvironmentSound", typeof (AudioClip));
		
		fireButton = (Texture2D)(Resources.Load("Images/Gameplay/Fire", typeof(Texture2D)));
		zoomButton = (Texture2D)(Resources.Load("Images/Gameplay/Zoom", typeof(Texture2D)));
		reloadButton = (Texture2D)(Resources.Load("Images/Gameplay/Reload", typeof(Texture2D)));
		timeFont = (GUISkin)(Resources.Load("GUISkins/TimeFont", typeof(Texture2D)));
		leftArrow = (Texture2D)(Resources.Load("Images/Gameplay/left arrow", typeof(Texture2D)));
		rightArrow = (Texture2D)(Resources.Load("Images/Gameplay/right arrow", typeof(Texture2D)));
		prefab_muzzle = GameObject.Find("Muzzle");
		
		
		audio_slowBullet = gameObject.AddComponent<AudioSource>();
		audio_slowBullet.clip = sound_slowBullet;
		audio_slowBullet.playOnAwake = false;
		audio_slowBullet.Stop();
		audio_slowBullet.loop = false;
		audio_slowBullet.volume = 2;
		audio_slowBullet.rolloffMode = AudioRolloffMode.Linear;
		
		audio_weaponReload = gameObject.AddComponent<AudioSource>();
		audio_weaponReload.clip = sound_reloadWeapon1;
		audio_weaponReload.playOnAwake = false;
		audio_weaponReload.Stop();
		audio_weaponReload.loop = false;
		audio_weaponReload.volume = 1;
		audio_weaponReload.rolloffMode = AudioRolloffMode.Linear;
		
		audio_gamePlayBackgroundMusic = gameObject.AddComponent<AudioSource>();
		audio_gamePlayBackgroundMusic.clip = sound_gameplayBackgroundMusic;
		audio_gamePlayBackgroundMusic.playOnAwake = true;
		audio_gamePlayBackgroundMusic.Play();
		audio_gamePlayBackgroundMusic.loop = true;
		audio_gamePlayBackgroundMusic.minDistance = 2500;
		audio_gamePlayBackgroundMusic.maxDistance = 2500;
		audio_gamePlayBackgroundMusic.rolloffMode = AudioRolloffMode.Linear;
		
		
		// The fire button starts at x = Screen.width, just off the right edge, and
		// BeginButton_OnClick moves it onto the screen.
		fireButtonRect = new Rect(Screen.width, Screen.height - Utils.getY(fireButton.height), Utils.getY(fireButton.width-10), Utils.getY(fireButton.height-10));
		zoomButtonRect = new Rect(Utils.getX(10), Screen.height - Utils.getY(zoomButton.height), Utils.getY(zoomButton.width-10), Utils.getY(zoomButton.height-10));															
		
		leftArrowRect = new Rect(Utils.getX(1), Screen.height/2, Utils.getY(leftArrow.width), Utils.getY(leftArrow.height));
		rightArrowRect = new Rect(Screen.width - Utils.getY(rightArrow.width), Screen.height/2, Utils.getY(rightArrow.width), Utils.getY(rightArrow.height));
		reloadButtonRect = new Rect(Screen.width - Utils.getX(reloadButton.width-60), Utils.getY(275), Utils.getY(reloadButton.width-80), Utils.getY(reloadButton.height-80));
		
		
		scope = GameObject.Find("Scope");
		scope.SetActive(false);
		
		selectedCrosshair = crosshair;
		
		gameTimer = CreateTimer(4);    
		
		
		// Weapon stats are the fire interval and magazine size, e.g. the Dragonov fires every 0.5
		// s with 2 rounds. ReloadCompleteEvent repeats the same capacities, so changing one
		// without the other gives a different magazine after a reload.
		if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.Rifle.ToString()) {
			SetWeaponStats(0.06f, 10, 1, "Single_Shot");
			startLoadingDelay = 0.1f;
		}
		
		else if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.Dragonov.ToString()) {
			SetWeaponStats(0.5f, 2, 1, "Single_Shot");
			startLoadingDelay = 0.25f;
		}
		
		else if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.Hawk.ToString()) {
			SetWeaponStats(0.06f, 20, 1, "Single_Shot");
			startLoadingDelay = 0.1f;
		}
		else if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.MK11.ToString()) {
			SetWeaponStats(0.06f, 30, 1, "Single_Shot");
			startLoadingDelay = 0.6f;
		}
		else if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.Mini.ToString()) {
			SetWeaponStats(0.8f, 8, 1, "Single_Shot");
			startLoadingDelay = 0.6f;
			animation["Idle"].speed=0.4f;
		}

		// Rig position that resetPosition restores after shakeHelicopter.
		previousPosition = transform.parent.parent.localPosition;

		animation.Stop();
		
		Utils.makeMultiresObject(objectiveText.transform);
		
		objectiveText.GetComponent<TextMesh>().text = GameConstants.currentObjectiveText;
		
		
		GameObject.Find("Level_Num").GetComponent<TextMesh>().text = GameConstants.levelNo+"";
		
		// Order matters here: the timer starts, and showObjective then pauses it. This leaves the
		// game frozen behind the objective dialog until Begin is pressed.
		ObjectiveDisplayCompleted();
		StartGameNowEvent(1);
		
		showObjective();
	}
	
	
	
	/// <summary>
	/// Plays the default animation that Start stopped a few lines earlier.
	/// </summary>
	public void ObjectiveDisplayCompleted(){
		animation.Play();
		
	}
	
	/// <summary>
	/// Animation-event entry point. A "Reload" event completes the reload the same way donReloading
	/// does; other names are ignored.
	/// </summary>
	public void AnimationEventComplete(string name){
		if (name == "Reload") {
			ReloadCompleteEvent(0);
		}
	}
	
	/// <summary>
	/// Sets the fire interval and magazine size and fills the ammo labels, e.g. "10" and "/10" for
	/// the Rifle. Both labels stay hidden until BeginButton_OnClick.
	/// </summary>
	public void SetWeaponStats(float fireRate_, int bulletsPerMagazine_, float animationSpeed, string animationName) {
		
		fireRate = fireRate_;
		bulletsPerMagazine  = bulletsPerMagazine_;
		totalBulletsPerMagazine = bulletsPerMagazine_;
		
		totalBulletsText = GameObject.Find ("Bullet_Num").GetComponent<TextMesh> ();
		totalBulletsText.text = "/" + bulletsPerMagazine;
		bulletsText = GameObject.Find ("Current_Bullet_Num").GetComponent<TextMesh> ();
		bulletsText.text = ""+bulletsPerMagazine;
		totalBulletsText.gameObject.SetActive (false);
		bulletsText.gameObject.SetActive (false);
		
		
	}
	
	public void SetPlayerLimits( float minX_, float maxX_, float minY_, float maxY_) {
		
	}
	
	/// <summary>
	/// Returns true when the kills took longer than the kill time limit. A zero limit returns false
	/// straight away.
	/// </summary>
	public bool checkMissionTime() {
		
		if (minutesTokill+secondsTokill <= 0) {
			return false;
		}
		
		
		// mm1 + ss1 is the time still left on the clock, in seconds.
		int mm1 = mm * 60;
		int ss1 = ss - seconds;
		
		int totalTimeAllotted = LevelSelection.timeMinutes [GameConstants.levelNo - 1] * 60 + LevelSelection.timeSeconds [GameConstants.levelNo - 1];
		int totalSecondsToKill = minutesTokill * 60 + secondsTokill;
		
		// Elapsed time is the allotted time minus what is left. Example: 120 s allotted and a 45 s
		// limit give 75; with 60 s left, 75 > 60, so the limit is exceeded.
		if (totalTimeAllotted - totalSecondsToKill > (mm1 + ss1)) {
			return true;
		} else {
			return false;
		}
	}
	
	
	// Missions ****************************
	
	IEnumerator ShowMissionFailed(float delay) {
		yield return new WaitForSeconds(delay);
		GameConstants.isGameOver = true;
		MissionFailed();
	}
	
	IEnumerator ShowMissionComplete (float delay) {
		yield return new WaitForSeconds(delay);
		MissionSuccessfull();
	}
	
	/// <summary>
	/// Pauses the level clock; Update separately stops processing while GameConstants.isAttacked is
	/// set.
	/// </summary>
	public void playerGoAttacked() {
		gameTimer.Pause();
	}
	
	/// <summary>
	/// Ends the level as lost. It hides the ammo HUD, swaps the music to the failure clip, and
	/// shows the game-over dialog in its failed state with headshots and cash. It then sets
	/// Time.timeScale to 0, which the dialog buttons reset to 1 before loading a scene.
	/// </summary>
	public void MissionFailed() {
		PelderixAdSdk.MelrovikAds.logScreen("Level "+GameConstants.levelNo+" Failed");
		totalBulletsText.gameObject.SetActive (false);
		bulletsText.gameObject.SetActive (false);
		GameConstants.isAttacked = false;
		GameConstants.gameComplete = false;
		audio_gamePlayBackgroundMusic.clip = (AudioClip)Resources.Load("Sound/level failed", typeof(AudioClip));
		audio_gamePlayBackgroundMusic.Stop ();
		audio_gamePlayBackgroundMusic.loop = false;
		audio_gamePlayBackgroundMusic.Play ();
		
		gameTimer.Pause();
		gameOverDialog.Show(false);
		gameOverDialog.SetHeadshotText(totalHeadshots);
		
		
		Main_Text_Level.SetActive(true);
		Main_Text_Score.SetActive(true);
		
		GameConstants.isGameOver = true;
		pauseButton.gameObject.SetActive (false);
		gameOverDialog.SetTotalPoints(GameConstants.totalCash.ToString("n0"));
		
		
		animation.Stop ();
		
		//For showing the action performed after showing the Mission Failed prompt
		
		GameObject g = GameObject.Find ("gameover_button_quit");
		Vector3 tempPos = g.transform.position;
		// GameObject.Find sees only active objects. The restart button therefore takes the next
		// button's place only when both are active, and next is then hidden.
		if (GameObject.Find ("gameover_button_restart")) {
			GameObject g1 = GameObject.Find ("gameover_button_restart");
			if (GameObject.Find ("gameover_button_next")) {
                var next = GameObject.Find ("gameover_button_next");
				g1.transform.position = next.transform.position;
				next.SetActive(false);
			}
		}
		
		showAdsOnGameover();

		
		Time.timeScale = 0;
	}
	
	
	public void MissionSuccessfull()
	{
		PelderixAdSdk.MelrovikAds.logScreen("Level "+GameConstants.levelNo+" Success");
		totalBulletsText.gameObject.SetActive (false);
		bulletsText.gameObject.SetActive (false);
		// Success music starts before the time check, and MissionFailed replaces it if the kills
		// took too long.
		audio_gamePlayBackgroundMusic.Stop();
		audio_gamePlayBackgroundMusic.clip = (AudioClip)Resources.Load("Sound/level complete", typeof(AudioClip));
		audio_gamePlayBackgroundMusic.Play();
		
		if (checkMissionTime()) {
			GameConstants.isGameOver = true;
			MissionFailed();
			return;
		}
		
		GameConstants.gameComplete = false;
		
		Debug.Log ("Unity : achievement unlocked  "+GameConstants.levelNo);
		// Achievements are tied to every fourth level, 4 through 20; UnlockAchievement starts
		// sign-in first if needed.
		if (GameConstants.levelNo == 4) {
			Debug.Log("Unity : achievement unlocked");
			achievement = GooglePlayCenterWrapper.achievement_1;
			UnlockAchievement();
		}
		
		else if (GameConstants.levelNo == 8) {
			achievement = GooglePlayCenterWrapper.achievement_2;
			UnlockAchievement();
		}
		
		else if (GameConstants.levelNo == 12) {
			achievement = GooglePlayCenterWrapper.achievement_3;
			UnlockAchievement();
		}
		
		else if (GameConstants.levelNo == 16) {
			achievement = GooglePlayCenterWrapper.achievement_4;
			UnlockAchievement();
		}
		
		else if (GameConstants.levelNo == 20) {
			achievement = GooglePlayCenterWrapper.achievement_5;
			UnlockAchievement();
		}
		
		
		// The mission reward is added to cash, and the total is saved below under "totalcash".
		GameConstants.totalCash += GameConstants.currentObjectivePrice;
		GameConstants.isGameOver = true;
		gameOverDialog.Show(true);
		gameOverDialog.SetTotalPoints(GameConstants.totalCash.ToString("n0"));
		gameOverDialog.SetHeadshotText(totalHeadshots);
		
		Main_Text_Level.SetActive(true);
		Main_Text_Score.SetActive(true);
		Main_Text_Score.GetComponent<TextMesh>().text = GameConstants.totalCash.ToString("n0");
		text_time.gameObject.SetActive (false);
		scope.SetActive(false);
		selectedCrosshair = crosshair;
		pauseButton.gameObject.SetActive (false);
		
		GameObject.Find ("TimeBar").SetActive (false);
		
		GameObject g = GameObject.Find ("gameover_button_next");
		SpriteRenderer s = g.transform.GetComponent<SpriteRenderer>();
		GameObject.Find ("gameover_button_quit").SetActive (false);
		
		PlayerPrefs.SetInt("totalcash",GameConstants.totalCash);
		
		// While fewer than 20 levels are unlocked, beating the highest unlocked level unlocks one
		// more. For example, clearing level 3 with 3 unlocked stores 4 unlocked and nextlevel 4.
		// Replaying an earlier level only points nextlevel at the highest unlocked one.
		if(PlayerPrefs.GetInt("unlockedlevels")<20){
			Debug.Log("next Level "+(GameConstants.levelNo + 1));
			if(GameConstants.levelNo+1 > PlayerPrefs.GetInt("unlockedlevels",1)){
				int currentLevel = PlayerPrefs.GetInt("unlockedlevels",1);
				PlayerPrefs.SetInt("unlockedlevels",currentLevel+1);
				PlayerPrefs.SetInt("nextlevel",GameConstants.levelNo+1);	
				PlayerPrefs.Save();
			}else{
				PlayerPrefs.SetInt("nextlevel",PlayerPrefs.GetInt("unlockedlevels",1));		
				PlayerPrefs.Save();
			}
		}
		
		Time.timeScale = 0;
		
		showAdsOnGameover();
	}
	
	/// <summary>
	/// Alternates between two interstitial placements using the "ad_pause" flag: 0 requests one and
	/// stores 1, while 1 requests the other and stores 0. Requests are made only on Android, but
	/// the flag flips on every platform.
	/// </summary>
	public void showAdsOnGameover(){
		if (PlayerPrefs.GetInt("ad_pause",0) == 0) {
			
			if (Application.platform == RuntimePlatform.Android) {
				PelderixAdSdk.MelrovikAds.getInterestitial("GamePlay1");
			}
			PlayerPrefs.SetInt("ad_pause",1);
		} else {
			if (Application.platform == RuntimePlatform.Android) {
				PelderixAdSdk.MelrovikAds.getInterestitial("GamePlay");
			}
			PlayerPrefs.SetInt("ad_pause",0);
			Debug.Log("Showing Other Interstitial");
		}
	}
	
	/// <summary>
	/// Reloads the scene named "Level" plus the current number, e.g. "Level3" for levelNo 3.
	/// </summary>
	public void nextMissionButton_OnClick(GameObject sender)
	{
		
		PlayButtonSound();
		GameConstants.isGameOver = false;
		
		Application.LoadLevel("Level"+GameConstants.levelNo);
		
	}
	/// <summary>
	/// If signed in, unlocks and shows achievements at once. Otherwise it starts sign-in, and
	/// onSignInSucceededEventListener unlocks the stored achievement when sign-in succeeds.
	/// </summary>
	public void UnlockAchievement(){
		if(GooglePlayCenterWrapper.isSignedIn()){
			GooglePlayCenterWrapper.unlockAchievement(achievement);
			GooglePlayCenterWrapper.showAcievements();
		}else{
			
			GooglePlayCenterWrapper.beginSignIn();
		}
	}
	
	public void onSignInSucceededEventListener(){
		GooglePlayCenterWrapper.unlockAchievement(achievement);
		GooglePlayCenterWrapper.showAcievements();
	}
	
	void OnDestroy(){
		GooglePlayCenterWrapper.onSignInSucceededEvent -= onSignInSucceededEventListener;
	}
	
	/// <summary>
	/// Loads a clip named after the weapon plus "Starting" and plays it after startLoadingDelay;
	/// the clip replaces sound_reloadWeapon1.
	/// </summary>
	public void StartLoadingWeapon(int t) {
		sound_reloadWeapon1 = (AudioClip)Resources.Load("Sound/"+GameConstants.SelectedWeaponName+"Starting", typeof(AudioClip));
		audio_weaponReload.Stop();
		audio_weaponReload.clip = sound_reloadWeapon1;
		audio_weaponReload.PlayDelayed(startLoadingDelay);
	}
	
	/// <summary>
	/// Starts the level clock and lets Update run; showObjective pauses it again right after in
	/// Start.
	/// </summary>
	public void StartGameNowEvent(int s) {
		gameTimer.StartTime();
		
		GameConstants.isGameStarted = true;
	}
	
	/// <summary>
	/// Besides setting the shared fire flag, this shows the scope overlay and the zoomed crosshair
	/// when zoom is requested, which is how zoomIn brings the scope up.
	/// </summary>
	public void SetFireEnable(bool e) {
		GameConstants.isFireEnabled = e;
		if (isZoom) {
			scope.SetActive(true);
			selectedCrosshair = crosshair2;
		}
	}
	
	
	/// <summary>
	/// Ignored once the game is paused or over. Pausing hides the ammo HUD, shows the pause dialog
	/// with objective, level and cash, and stops the clock and bullet sound. It pauses the reload
	/// sound so Resume can continue it, pauses every Area, and requests an interstitial on Android.
	/// </summary>
	public void PauseButton_OnClick(GameObject sender)
	{
		if(!GameConstants.isGamePaused  && !GameConstants.isGameOver)
		{
			totalBulletsText.gameObject.SetActive (false);
			bulletsText.gameObject.SetActive (false);
			PlayButtonSound();
			GameConstants.isGamePaused = true;
			gamePauseDialog.Show();
			pause_objective_text.gameObject.SetActive (true);
			
			
			Main_Text_Level.SetActive(true);
			Main_Text_Score.SetActive(true);
			
			text_time.gameObject.SetActive (true);
			gameTimer.Pause();
			if (audio_slowBullet.isPlaying) {
				audio_slowBullet.Stop();
			}
			if (audio_weaponReload.isPlaying) {
				audio_weaponReload.Pause();
			}
			
			GameObject[] m_Areas = GameObject.FindGameObjectsWithTag("Area");
			
			foreach (GameObject areas in m_Areas)
			{
				Area a = areas.GetComponent<Area>();
				a.Pause();
			}
			
			if (Application.platform == RuntimePlatform.Android) {
				PelderixAdSdk.MelrovikAds.getInterestitial("Pause");
			} 
		}
	}
	/// <summary>
	/// Pauses play behind the objective dialog and disables fire. The dialog's children are used by
	/// index: child 1 is the Begin button, child 2 the objective text and child 3 the reward. The
	/// Begin button gets a looping punch tween.
	/// </summary>
	public void showObjective (){
		
		print (GameConstants.currentObjectiveText);
			GameConstants.isGamePaused = true;
			GameConstants.isFireEnabled = false;
			GameConstants.isShowingObjective = true;
			objectiveDialog = GameObject.FindGameObjectWithTag ("GameObjectiveDialog");
			DialogButton beginBTn = objectiveDialog.transform.GetChild (1).GetComponent<DialogButton> ();
			beginBTn.TouchDown_Click_Event += BeginButton_OnClick;
			iTween.PunchPosition (beginBTn.gameObject, iTween.Hash ("x", 0.5f, "time", 1, "delay", 0.4f, "looptype", "loop", "easetype", iTween.EaseType.easeOutQuad));
			TextMesh textM = objectiveDialog.transform.GetChild (2).gameObject.GetComponent<TextMesh> ();
			textM.text = GameConstants.currentObjectiveText;
			
			TextMesh priceText = objectiveDialog.transform.GetChild (3).gameObject.GetComponent<TextMesh> ();
			priceText.text = GameConstants.currentObjectivePrice.ToString ("n0");
			gameTimer.Pause ();
			if (audio_slowBullet.isPlaying) {
				audio_slowBullet.Stop ();
			}
			if (audio_weaponReload.isPlaying) {
				audio_weaponReload.Pause ();
			}
			
			GameObject[] m_Areas = GameObject.FindGameObjectsWithTag ("Area");
			
			foreach (GameObject areas in m_Areas) {
				Area a = areas.GetComponent<Area> ();
				a.Pause ();
			}
			
	}
	
	
	/// <summary>
	/// Acts only while paused, which showObjective ensures. It shows the pause button and ammo,
	/// clears the pause and objective flags, and re-enables fire. It resumes the clock, reload
	/// sound and Areas, and moves the fire button on screen.
	/// </summary>
	public void BeginButton_OnClick(GameObject sender) {
		if(GameConstants.isGamePaused)
		{
			pause.SetActive(true);
			
			
			totalBulletsText.gameObject.SetActive (true);
			bulletsText.gameObject.SetActive (true);
			PlayButtonSound();
			GameConstants.isGamePaused = false;
			GameConstants.isFireEnabled = true;
			GameConstants.isShowingObjective = false;
			gamePauseDialog.Hide();
			
			
			
			Main_Text_Level.SetActive(false);
			Main_Text_Score.SetActive(false);
			
			text_time.gameObject.SetActive (true);
			pause_objective_text.gameObject.SetActive (false);
			
			gameTimer.Resume();
			audio_weaponReload.UnPause();
			
			objectiveDialog.SetActive (false);
			
			GameObject[] m_Areas = GameObject.FindGameObjectsWithTag("Area");
			
			foreach (GameObject areas in m_Areas)
			{
				Area a = areas.GetComponent<Area>();
				a.Resume();
			}
			fireButtonRect.x = Screen.width - Utils.getX(fireButton.width + 20);
		}
	}
	
	/// <summary>
	/// Restores the time scale, sets GameConstants.Action to 1 and takes the home route through the
	/// loading scene.
	/// </summary>
	public void QuitButton_OnClick(GameObject sender) {
		Time.timeScale = 1;
		
		GameConstants.Action = 1;
		HomeButton_OnClick(null);
	}
	
	/// <summary>
	/// Goes straight to the MainMenu scene, without the loading scene or GameConstants.Reset.
	/// </summary>
	public void MainMenuButton_OnClick(GameObject sender) {
		Time.timeScale = 1;
		PlayButtonSound();
		
		Application.LoadLevel("MainMenu");
	}
	
	/// <summary>
	/// Undoes PauseButton_OnClick: the HUD returns, the dialog hides, and the clock, reload sound,
	/// Areas and enemy animations resume.
	/// </summary>
	public void ResumeGameButton_OnClick(GameObject sender) {
		if(GameConstants.isGamePaused)
		{		
			totalBulletsText.gameObject.SetActive (true);
			bulletsText.gameObject.SetActive (true);
			PlayButtonSound();
			GameConstants.isGamePaused = false;
			gamePauseDialog.Hide();
			
			Main_Text_Level.SetActive(false);
			Main_Text_Score.SetActive(false);
			
			text_time.gameObject.SetActive (true);
			pause_objective_text.gameObject.SetActive (false);
			
			gameTimer.Resume();
			audio_weaponReload.UnPause();
			
			GameObject[] m_Areas = GameObject.FindGameObjectsWithTag("Area");
			
			foreach (GameObject areas in m_Areas)
			{
				Area a = areas.GetComponent<Area>();
				a.Resume();
			}
			Enemy.resumeAnimations();
		}
	}
	
	/// <summary>
	/// Counts visits in the "ad_flag" and "rateus" prefs and logs an analytics event on mobile. It
	/// sets GameConstants.sceneToLoad to MainMenu before loading the loading scene.
	/// </summary>
	public void HomeButton_OnClick(GameObject sender) {
		GameConstants.Reset();
		Time.timeScale = 1;
		PlayButtonSound();
		PlayerPrefs.SetInt("ad_flag",PlayerPrefs.GetInt("ad_flag",0)+1);
		PlayerPrefs.SetInt("rateus" ,PlayerPrefs.GetInt("rateus",0)+1);
		
		PlayerPrefs.Save();
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			FlurryAgent.Instance.logEvent("Maine Menu Button Click");
		}
		GameConstants.sceneToLoad = "MainMenu";
		Application.LoadLevel ("LoadingForGame");
	}
	
	/// <summary>
	/// Resets shared state and stores the current scene's name in sceneToLoad before loading the
	/// loading scene, so the same level restarts.
	/// </summary>
	public void RestartButton_OnClick(GameObject sender) {
		PlayButtonSound();
		Time.timeScale = 1;
		GameConstants.Reset ();
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			
			FlurryAgent.Instance.logEvent("Replay Button Click ");
		}
		GameConstants.sceneToLoad = Application.loadedLevelName;
		Application.LoadLevel ("LoadingForGame");
	}
	
	
	/// <summary>
	/// Saves GameConstants.totalKills under "totalkills", the key Start reads back.
	/// </summary>
	public void SetTotalKills(int kil) {
		PlayerPrefs.SetInt("totalkills",GameConstants.totalKills);
		PlayerPrefs.Save();
	}
	
	public void setPointsText(int p) {
	}
	
	/// <summary>
	/// With health 10, the first bar lost is healthBars[9]. When health is 1, the check 0 &gt; 0
	/// fails and the mission fails instead of hiding a bar.
	/// </summary>
	public void DoDamage() {
		healthHitOffset--;
		if (healthHitOffset<0) {
			healthHitOffset = 5;
			
			if(health-1 > 0) {
				healthBars[health-1].SetActive(false);
			}
			else {
				MissionFailed();
			}
			
			
			
			health--;
		}
	}
	
	public void resetPosition() {
		transform.parent.parent.localPosition = previousPosition;
	}
	
	
	/// <summary>
	/// Shakes the rig two levels above this transform. On completion, resetPosition puts it back at
	/// the position saved in Start, so the shake leaves no drift.
	/// </summary>
	public void shakeHelicopter() {
		iTween.ShakePosition(transform.parent.parent.gameObject, iTween.Hash("x", 1f,"y", 0.4f, "islocal", false, "oncomplete", "resetPosition", "oncompletetarget", transform.gameObject));
	}
	
	
	// Update is called once per frame
	void Update () 
	{

		// All gameplay stops unless the game has started and is not over, paused or under attack.
		if (GameConstants.isGameStarted && !GameConstants.isGameOver && !GameConstants.isGamePaused && !GameConstants.isAttacked) {
			// Escape, which the Android back key also raises, opens the pause dialog.
			if (Input.GetKeyUp(KeyCode.Escape)) {
				PauseButton_OnClick(null);
			}
			
			if (GameConstants.isFireEnabled) {
				
				seconds = gameTimer.GetElapsedTime ();
				
				
				// Clock example: mm 1 and ss 30 reach s == 0 after 30 elapsed, so ss becomes 90
				// and mm 0. At 90 elapsed, with mm already 0, time is up and the mission fails.
				int s = ss - seconds;
				
				if (s == 0) {
					if (mm != 0) {
						ss = ss + 60;
						mm--;
					} else {
						gameOverDialog.SetTargetObjectiveText ("Time's Up !");
						MissionFailed ();
						GameConstants.isGameOver = true;
						return;
					}
				}
				
				// Seconds are not zero-padded; 1 minute and 5 seconds shows "1:5".
				text_time.text = mm + ":" + (ss - seconds);
				
			}
			
			if (GameConstants.isFireEnabled) {
				// No input is read during a reload or while a zoom tween keeps
				// enableZoomButtonClick false.
				if (!isReloading && enableZoomButtonClick) {
					
					// The aiming ray is rebuilt each frame from the fixed viewport point,
					// regardless of where the screen is touched.
					ray = Camera.main.ViewportPointToRay(new Vector3(xFac, yFac, 0));
					Debug.DrawRay(ray.origin, ray.direction * 1000);
					int touchCount = Input.touchCount;
					isFiring = false;
					if (touchCount > 0)
					{
						
						for (var i = 0; i<Input.touchCount; i++) {
							
							Touch touch = Input.GetTouch(i);
							if (touch.phase == TouchPhase.Began) {
								OnTouchDown(touch.position);
							}
							
							if (touch.phase == TouchPhase.Moved) {
								OnTouchMoved(touch.position);
							}
							
							else if (touch.phase == TouchPhase.Ended) {
								OnTouchUp(touch.position);
							}
							
						}
					}
					// The first pass dispatches each touch by phase; this second pass only sets
					// isFiring when a held touch lies on the fire button.
					for (int i=0; i<touchCount; i++) {
						
						Touch touch = Input.GetTouch(i);
						if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved) {
							if(isInBounds(fireButtonRect, touch.position)) {
								isFiring = true;
							}
						}
					}
					
					
					// Off mobile, the mouse and Space key stand in for a touch. With nothing
					// pressed, OnTouchUp runs every frame and releases the fire press.
					if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer) {
						if(Input.GetMouseButtonDown(0) || Input.GetKey(KeyCode.Space)){
							OnTouchDown(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
						} else if (Input.GetMouseButton(0)){
							OnTouchMoved(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
						} else {
							OnTouchUp(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
						}
					}
					
					
					
					// A shot needs a fire press, ammo, and Time.time past nextFire. nextFire
					// advances even when the attempt turns into a reload.
					if (isFireBtnPressed && (totalBullets + bulletsPerMagazine > 0)) {
						if (Time.time > nextFire) {
							nextFire = Time.time + fireRate;
							if (bulletsPerMagazine <= 0) {
								
								// An empty magazine on an automatic weapon starts a reload. When
								// zoomed, zoomOut runs first and calls Reload itself, because
								// isReloading is already set. donReloading then refills after the
								// weapon's time, e.g. 4.12 s for the Mini.
								if (isAssault) {
									if (totalBullets + bulletsPerMagazine > 0) {
										isReloading = true;
										isFiring = false;
										isFireBtnPressed = false;
										if (isZoom) {
											zoomOut();
										} else {
											Reload();
										}
										if (GameConstants.SelectedWeaponName == WeaponSelectionScript.WeaponType.Rifle.ToString()) {
											StartCoroutine(donReloading(2.23f));		
										}
										else if (GameConstants.SelectedWeaponName == WeaponSelectionScript.WeaponType.Dragonov.ToString()) {
											StartCoroutine(donReloading(2.23f));
										}
										else if (GameConstants.SelectedWeaponName == WeaponSelectionScript.WeaponType.Hawk.ToString()) {
											StartCoroutine(donReloading(2.23f));	
										}
										else if (GameConstants.SelectedWeaponName == WeaponSelectionScript.WeaponType.MK11.ToString()) {
											StartCoroutine(donReloading(2.17f));	
										}
										else if (GameConstants.SelectedWeaponName == WeaponSelectionScript.WeaponType.Mini.ToString()) {
											StartCoroutine(donReloading(4.12f));	
										}
									}
								}
								
								
							} else {
								bulletSpeed = 150;
								
								// Held fire on an automatic weapon shoots after a per-weapon
								// delay, e.g. 0.6 s for the Dragonov. Otherwise one immediate shot
								// clears the press, so each tap fires once. Only the sound,
								// animation and muzzle flash wait; the hit below is applied this
								// frame.
								if (isFireBtnPressed && isAssault) {
									float delay=0;
									if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.Rifle.ToString()) {
										delay = 0f;
									}
									else if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.Dragonov.ToString()) {
										delay = 0.6f;
									}
									else if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.Hawk.ToString()) {
										delay = 0f;
									}
									else if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.MK11.ToString()) {
										delay = 0f;
									}
									else if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.Mini.ToString()) {
										delay = 1.0f;
									}
									StartCoroutine(shootTheBullet(delay));
									
								}
								else
								{
									if (!isReloading) {
										StartCoroutine(shootTheBullet(0f));	
									}
									isFireBtnPressed = false;
								}
								
								// Non-automatic weapons check 0.3 s later whether the magazine ran
								// dry.
								if (!isAssault && !isReloading) {
									
									StartCoroutine(checkforReload(0.3f));	
								}					
								
								bulletsPerMagazine--;
								bulletsText.text = ""+bulletsPerMagazine;
								if (isFirstBullet) {
									audio_gamePlayBackgroundMusic.clip = (AudioClip)Resources.Load("Sound/GamePlayBackgroundMusic", typeof(AudioClip));
									audio_gamePlayBackgroundMusic.Play ();
									
									if (GameConstants.levelNo == 3) {
										GameObject go = GameObject.Find ("deer movement");
										if (go.GetComponent<DeerMovementScript> ().doAlert) {
											go.SendMessage ("startDeerRunning");
										}
									}
									
									isFirstBullet = false;
								}
								
								// The raycast reuses the aiming ray. Dirt and Water surfaces spawn
								// an impact effect that is destroyed after 2 s.
								if (Physics.Raycast (ray, out hit, Mathf.Infinity)) {
									if (hit.collider != null) {
										GameObject go = null;
										
										if (hit.collider.tag == "Dirt") {
											go = (GameObject)Instantiate (Resources.Load ("Models/BulletImpacts/Resources/effects/impactDirt"), hit.point, Quaternion.Euler (hit.normal));
											go.transform.eulerAngles = new Vector3 (270, 0, 0);
										} else if (hit.collider.tag == "Water") {
											go = (GameObject)Instantiate (Resources.Load ("Models/BulletImpacts/Resources/effects/impactWater"), hit.point, Quaternion.Euler (hit.normal));
											
										}
										
										
										if (go != null) {
											go.particleSystem.Play ();
											Destroy (go, 2);
										}
										
										
										
										Enemy e = null;
										
										// Hit target
										if (hit.collider.tag == "DeerCollider") {
											// The hit root holds the Enemy, and its child 1 the
											// health bar. That bar's child 0 carries the
											// DinoHealth value used to predict whether this shot
											// kills.
											e = (Enemy)hit.collider.transform.root.GetComponent ("Enemy");
											dinoHealth = hit.transform.root.GetChild (1).gameObject;
											
											dinoHealth.SetActive (true);
											// Lethal test: health minus gunPower, doubled for a
											// collider whose name contains "Head". For example,
											// health 30 and gunPower 15 kill with a headshot but
											// not with a body shot.
											if ((hit.collider.name.Contains ("Head") && (dinoHealth.transform.GetChild (0).gameObject.GetComponent<DinoHealth> ().health - gunPower * 2 <= 0))
											    || (!hit.collider.name.Contains ("Head") && (dinoHealth.transform.GetChild (0).gameObject.GetComponent<DinoHealth> ().health - gunPower <= 0))) {
												
												
												
												// Mission failed, the player has killed the wrong target
												int power = gunPower;
												print (hit.transform.root.name+"     "+targetName);
												// A lethal shot on an animal whose root name lacks
												// targetName fails the mission after 1.2 s and skips
												// the rest of this frame.
												if (!hit.transform.root.name.Contains (targetName)) {
													StartCoroutine(ShowMissionFailed (1.2f));
													return;
												}
												else {
													// Each enemy is processed only once. A body hit
													// calls decreaseHealth twice, a headshot four times
													// and doubles power, and the root is retagged
													// "Hitted".
													if (!e.isHit) {
														e.decreaseHealth();
														e.decreaseHealth();
														hit.transform.root.tag = "Hitted";
														if (hit.collider.name.Contains ("Head")) {
															e.decreaseHealth();
															e.decreaseHealth();
															totalHeadshots++;
															
															// 2 Times damage
															power *=2;
															
															hit.transform.root.tag = "Hitted";
														}
														// Counters update only when the enemy's own health
														// falls below zero. A body kill fails a headshot
														// mission after 4 s, and a headshots-in-a-row
														// mission after 2 s.
														if (e.GetHealth () < 0) {
															if (normalKills > 0) {
																normalKills--;
																
																TextMesh kills = kill_text.GetComponent<TextMesh>();
																kills.text = (totalKillsToMake - normalKills)+"/"+totalKillsToMake;
															}
															
															
															
															if (headshotKill > 0) {
																if (hit.collider.name.Contains ("Head")) {
																	
																	Debug.Log ("fkkfkkfkkfkkkfkkfkkfkkfkkfkkfkkf");
																	GameConstants.wasHeadShot = true;
																	headshotKill--;
																	e.decreaseHealth();
																	e.decreaseHealth();
																	
																	TextMesh kills = kill_text.GetComponent<TextMesh>();
																	kills.text = (totalKillsToMake - headshotKill)+"/"+totalKillsToMake;
																}
																else {
																	StartCoroutine(ShowMissionFailed (4));
																}
															}
															
															if (headshotsKillInRow > 0) {
																if (hit.collider.name.Contains ("Head")) {
																	GameConstants.wasHeadShot = true;
																	headshotsKillInRow--;
																	e.decreaseHealth();
																	e.decreaseHealth();
																	
																	TextMesh kills = kill_text.GetComponent<TextMesh>();
																	kills.text = (totalKillsToMake - headshotsKillInRow)+"/"+totalKillsToMake;
																} else {
																	gameOverDialog.SetTargetObjectiveText ("Headshots in a row failed.");
																	StartCoroutine(ShowMissionFailed (2));
																}
															}
															int killTillNow = normalKills + headshotKill + headshotsKillInRow;
															// When no kills remain, most levels and weapons get
															// the slow-motion bullet: a bullet copy aimed at the
															// hit collider with its camera shown. The HUD is
															// hidden, every deer is told of the last shot, and
															// this transform moves to the origin. Levels 1, 5,
															// 10 and 14, and the Dragonov or Mini, instead play
															// the death animation and complete after 2 s.
															if (killTillNow <= 0  && GameConstants.levelNo!=1 && GameConstants.levelNo!=5 && GameConstants.levelNo!=10 && GameConstants.levelNo!=14 && GameConstants.SelectedWeaponName!=WeaponSelectionScript.WeaponType.Dragonov.ToString() && GameConstants.SelectedWeaponName!=WeaponSelectionScript.WeaponType.Mini.ToString()) {
																
																scope.SetActive(false);
																selectedCrosshair = crosshair;
																GameConstants.isFireEnabled = false;
																e.isHeadshotLocked = true;
																bulletSpeed = 0;
																pauseButton.SetActive(false);
																
																GameObject newBullet = (GameObject)Instantiate(prefab_bullet, nosel.position, nosel.rotation);
																// Enable bullet at last
																newBullet.SetActive(true);
																Bullet bullet = newBullet.GetComponent<Bullet>();
																bullet.setTargetObject(hit.collider.gameObject);
																bullet.showCamera();
																GameConstants.isSlowMotionBullet = true;
																totalBulletsText.gameObject.SetActive (false);
																bulletsText.gameObject.SetActive (false);
																GameObject.Find("deer movement").SendMessage("lastBulletFired");
																
																
																
																audio_slowBullet.PlayOneShot(sound_slowBullet);
																transform.position = Vector3.zero;
																
																
															} else if (killTillNow <= 0) {
																scope.SetActive(false);
																selectedCrosshair = crosshair;
																GameConstants.isFireEnabled = false;
																e.isHeadshotLocked = true;
																bulletSpeed = 0;
																pauseButton.SetActive(false);
																
																StartCoroutine(ShowMissionComplete (2));
																
																hit.transform.root.GetChild (0).animation.Play ("Death");
																iTween.Stop (hit.transform.root.gameObject);
																hit.transform.root.GetChild (0).GetComponent<GravityScript>().isDead = true; 
															}
															else {
																// Kills that leave more to go show a blood effect
																// facing the muzzle for 1 s and stop the animal's
																// tween.
																go = (GameObject)Instantiate (Resources.Load ("Models/BulletImpacts/Resources/effects/impactBlood"), hit.point, Quaternion.Euler (hit.normal));
																go.transform.LookAt (nosel);
																go.particleSystem.Play ();
																Destroy (go, 1);
																e.HitMe ();
																hit.transform.root.tag = "Hitted";
																iTween.Stop (hit.transform.gameObject);
																
															}
														}
													}
													// power is gunPower, or double it for a headshot on
													// an enemy not yet hit. The health bar is hidden
													// again after the damage message.
													dinoHealth.transform.GetChild (0).gameObject.SendMessage ("reduceHealth", power);
													dinoHealth.SetActive (false);
												}
											} else {
												// Non-lethal hits only reduce health, doubled for a
												// head collider, and leave the health bar showing.
												if (hit.collider.name.Contains ("Head")) {
													dinoHealth.transform.GetChild (0).gameObject.SendMessage ("reduceHealth", gunPower * 2);
												} else {
													dinoHealth.transform.GetChild (0).gameObject.SendMessage ("reduceHealth", gunPower);
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			
		} 
	}
	
	
	/// <summary>
	/// After the delay, a magazine at or below 0 is decremented once more and a reload starts,
	/// using the same per-weapon durations as elsewhere. For example, the Dragonov's 2 rounds reach
	/// 0 after the second shot, and the reload starts 0.3 s later.
	/// </summary>
	IEnumerator checkforReload(float delay) {
		yield return new WaitForSeconds(delay);
		if (bulletsPerMagazine <= 0) {
			bulletsPerMagazine--;
			isReloading = true;
			isFiring = false;
			isFireBtnPressed = false;
			if (isZoom) {
				zoomOut();
			} else {
				Reload();
			}
			if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.Rifle.ToString()) {
				StartCoroutine(donReloading(2.23f));	
			}
			else if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.Dragonov.ToString()) {
				StartCoroutine(donReloading(2.23f));
			}
			else if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.Hawk.ToString()) {
				StartCoroutine(donReloading(2.23f));	
			}
			else if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.MK11.ToString()) {
				StartCoroutine(donReloading(2.17f));	
			}
			else if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.Mini.ToString()) {
				StartCoroutine(donReloading(4.12f));	
			}
		}
		
	}
	/// <summary>
	/// Forwards the message to every object tagged Deer and to those retagged "Hitted" by earlier
	/// shots.
	/// </summary>
	void lastBulletFired() {
		GameObject[] allDeers = GameObject.FindGameObjectsWithTag("Deer");
		for(var i=0;i<allDeers.Length;i++){
			
			allDeers[i].SendMessage ("lastBulletFired");
		}
		
		GameObject[] allHittedDeers = GameObject.FindGameObjectsWithTag("Hitted");
		for(var i=0;i<allHittedDeers.Length;i++){
			
			allHittedDeers[i].SendMessage ("lastBulletFired");
		}
	}
	
	/// <summary>
	/// Plays the fire sound and the Single_Shot animation, at double speed except for the Dragonov
	/// and Mini. A muzzle flash appears only when the scope overlay is off and is removed after 1.5
	/// s.
	/// </summary>
	IEnumerator shootTheBullet(float delay)
	{
		yield return new WaitForSeconds(delay);
		audio.PlayOneShot(sound_fire);
		if (GameConstants.SelectedWeaponName!=WeaponSelectionScript.WeaponType.Dragonov.ToString() && GameConstants.SelectedWeaponName!=WeaponSelectionScript.WeaponType.Mini.ToString()) {
			animation["Single_Shot"].speed=2;
		}
		animation.Play("Single_Shot");
		
		if (!scope.activeSelf) {
			GameObject muzzle = (GameObject)Instantiate(muzzlePrefab, nosel.position, nosel.rotation);			
			Destroy(muzzle, 1.5f);
		}
	}
	
	/// <summary>
	/// Moves the root at 2 units per second, only while it stays within 2 units left of its
	/// starting x.
	/// </summary>
	void movePlayerLeft() {
		if (transform.root.position.x > origionalPos.x - 2) {
			transform.root.Translate(Vector3.left * 2 * Time.deltaTime);
		}
	}
	
	/// <summary>
	/// Mirror of movePlayerLeft, bounded 2 units to the right.
	/// </summary>
	void movePlayerRight() {
		if (transform.root.position.x < origionalPos.x + 2) {
			transform.root.Translate(Vector3.right * 2 * Time.deltaTime);
		}
	}
	
	/// <summary>
	/// Refills through ReloadCompleteEvent, then updates the ammo label, which that method does not
	/// touch.
	/// </summary>
	IEnumerator donReloading(float delay) {
		yield return new WaitForSeconds(delay);
		ReloadCompleteEvent(0);
		bulletsText.text = ""+bulletsPerMagazine;
	}
	
	/// <summary>
	/// Capacities match the SetWeaponStats calls in Start, and an unlisted weapon name keeps 30. If
	/// zoom is still requested, the camera zooms back in; otherwise the zoom button and input are
	/// re-enabled.
	/// </summary>
	public void ReloadCompleteEvent(int r) {
		isReloading = false;
		
		bulletsPerMagazine = 30;
		if(GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.Rifle.ToString()) {
			bulletsPerMagazine= 10;
		}
		else if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.Dragonov.ToString()) {
			bulletsPerMagazine =2;
		}
		else if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.Hawk.ToString()) {
			bulletsPerMagazine= 20;
		}
		else if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.MK11.ToString()) {
			bulletsPerMagazine= 30;
		}
		else if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.Mini.ToString()) {
			bulletsPerMagazine= 8;
		}
		if (isZoom) {
			zoomIn();
		} else {
			enableZoomButtonClick = true;
		}
	}
	
	/// <summary>
	/// Either continues a reload after zooming out or clears the zoom state, the same branch
	/// zoomOut runs inline.
	/// </summary>
	public void ZoomOutCompleteEvent(int r) {
		if (isReloading) {
			Reload();
		} else {
			enableZoomButtonClick = true;
			isZoom = false;
		}
		
	}
	
	/// <summary>
	/// Widens the field of view by 11 degrees over 0.16 s, hides the scope and reactivates every
	/// child of this transform. It then either starts the reload animation or clears the zoom.
	/// ZoomInCompleteEvent2 re-enables the button when the tween ends.
	/// </summary>
	void zoomOut() {
		if (!isZoomIn) {
			return;
		}
		isZoomIn = false;
		Hashtable hashTable1 = new Hashtable();
		hashTable1.Add("from", Camera.main.fieldOfView);
		hashTable1.Add("to", Camera.main.fieldOfView+11);
		hashTable1.Add("time", 0.16);
		hashTable1.Add("onUpdate", "UpdateFieldOfView");
		hashTable1.Add("oncomplete", "ZoomInCompleteEvent2");
		iTween.ValueTo(gameObject, hashTable1);
		
		scope.SetActive(false);
		selectedCrosshair = crosshair;
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild(i).gameObject.SetActive(true);
		}
		

		
		if (isReloading) {
			Reload();
		} else {
			enableZoomButtonClick = true;
			isZoom = false;
		}
		
	}
	/// <summary>
	/// Narrows the field of view by 11 degrees over 0.16 s, with each step applied through
	/// UpdateFieldOfView; the matching +11 in zoomOut returns the view to its start.
	/// </summary>
	public void ZoomInCompleteEvent() {
		selectedCrosshair = crosshair2;
		
		
		Hashtable hashTable1 = new Hashtable();
		hashTable1.Add("from", Camera.main.fieldOfView);
		hashTable1.Add("to", Camera.main.fieldOfView-11);
		hashTable1.Add("time", 0.16);
		hashTable1.Add("onUpdate", "UpdateFieldOfView");
		hashTable1.Add("oncomplete", "ZoomInCompleteEvent2");
		iTween.ValueTo(gameObject, hashTable1);
	}
	
	public void UpdateFieldOfView(float view) {
		Camera.main.fieldOfView = view;
	}
	
	public void ZoomInCompleteEvent2() {
		
		enableZoomButtonClick = true;
		
	}
	
	/// <summary>
	/// isZoomIn is set before the tween so a later zoomOut is allowed, and SetFireEnable shows the
	/// scope because isZoom is already true.
	/// </summary>
	void zoomIn() {
		isZoomIn = true;
		SetFireEnable(true);
		
		ZoomInCompleteEvent();
	}
	
	/// <summary>
	/// Plays the reload animation and, 0.15 s later, a weapon-named clip with the "Reloading"
	/// suffix; ammo counts are left unchanged.
	/// </summary>
	void Reload() {
		selectedCrosshair = crosshair;
		animation.Play("Reload");
		
		sound_reloadWeapon1 = (AudioClip)Resources.Load("Sound/"+GameConstants.SelectedWeaponName+"Reloading", typeof(AudioClip));
		audio_weaponReload.Stop();
		audio_weaponReload.clip = sound_reloadWeapon1;
		audio_weaponReload.PlayDelayed(0.15f);
		
	}
	
	/// <summary>
	/// One position can trigger several buttons. Zoom toggles only when idle and not reloading.
	/// Fire, or holding Space, arms the press and alerts the deer while ammo remains. Reload needs
	/// a partly used magazine and no reload in progress.
	/// </summary>
	void OnTouchDown(Vector2 touch) {
		if (isInBounds(zoomButtonRect, touch) && enableZoomButtonClick && !isReloading) {
			isZoom = !isZoom;
			enableZoomButtonClick = false;
			if (isZoom) {
				zoomIn();
			} else {
				zoomOut();
			}
		}
		
		if( isInBounds(fireButtonRect, touch) || (Input.GetKey(KeyCode.Space))){
			if (totalBullets + bulletsPerMagazine > 0) {
				isFireBtnPressed = true;
				
				GameObject go = GameObject.Find ("deer movement");
				if (go.GetComponent<DeerMovementScript> ().doAlert) {
					Debug.Log("agagagagagagagaggagaagaggaagagagag 3");
					go.SendMessage ("startDeerRunning");
				}
				
				isFiring = true;
			}
		}
		if (isInBounds(reloadButtonRect, touch)) {
			if (!isReloading && bulletsPerMagazine != totalBulletsPerMagazine) {
				isReloading = true;
				isFiring = false;
				isFireBtnPressed = false;
				if (isZoom) {
					zoomOut();
				} else {
					Reload();
				}
				if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.Rifle.ToString()) {
					StartCoroutine(donReloading(2.23f));	
				}
				else if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.Dragonov.ToString()) {
					StartCoroutine(donReloading(2.23f));
				}
				else if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.Hawk.ToString()) {
					StartCoroutine(donReloading(2.23f));	
				}
				else if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.MK11.ToString()) {
					StartCoroutine(donReloading(2.17f));	
				}
				else if (GameConstants.SelectedWeaponName==WeaponSelectionScript.WeaponType.Mini.ToString()) {
					StartCoroutine(donReloading(4.12f));	
				}
			}
		}
		
	}
	
	/// <summary>
	/// Uses the zoomed crosshair when the scope renderer is visible, or when the aiming ray hits an
	/// enemy root tagged Deer that is not yet hit.
	/// </summary>
	void OnTouchMoved(Vector2 touch) {
		
			if( scope.renderer.isVisible) {
				selectedCrosshair = crosshair2;
			}
			else {
				selectedCrosshair = crosshair;
			}
			
			if (Physics.Raycast (ray, out hit, Mathf.Infinity)) {
				if (hit.collider != null) {
					if (hit.collider.transform.root.tag ==  "Deer") {
						Enemy e = (Enemy)hit.collider.transform.root.GetComponent ("Enemy");

						if (e && !e.isHit) {
                            selectedCrosshair = crosshair2;
                        }
					}
				}
			}
	}

		
	/// <summary>
	/// Any touch ending releases the fire press, even a touch outside the fire button.
	/// </summary>
	void OnTouchUp(Vector2 touch) {
		
		if (isFireBtnPressed) {
			isFireBtnPressed = false;
		}
	
	}
	
	
	/// <summary>
	/// Turns the muzzle toward hitPoint and sends the bullet along the muzzle's forward axis at
	/// bulletSpeed; the bullet itself is turned to face the stored hit.point.
	/// </summary>
	void SetWeaponPosition(GameObject bullet, Vector3 hitPoint, float bulletSpeed) {
		nosel.LookAt(hitPoint);
		if (bullet != null)  {
			bullet.transform.LookAt(hit.point);
			bullet.rigidbody.velocity = nosel.TransformDirection(new Vector3(0,0, bulletSpeed));
		}
		
	}
	
	/// <summary>
	/// Immediate-mode HUD, drawn only during active play with the loading overlay hidden. The two
	/// gears rotate in opposite directions around the zoom button's centre. GUI.matrix is restored
	/// after each so later textures draw unrotated, and rotAngle grows 0.1 degrees per OnGUI call,
	/// which can come several times a frame.
	/// </summary>
	void OnGUI()
	{
		if(!LoadingBackground.activeSelf && !GameConstants.isGamePaused && !GameConstants.isGameOver && GameConstants.isFireEnabled && GameConstants.isGameStarted ) {
			
			if (!scope.activeSelf) {
				GUI.DrawTexture(crossHairRect, selectedCrosshair);
			}
			if (!GameConstants.isShowingObjective) {
				
				Vector2 pivot = new Vector2(zoomButtonRect.xMin + zoomButtonRect.width * 0.5f, zoomButtonRect.yMin + zoomButtonRect.height * 0.5f);
				Matrix4x4 oldMatrix = GUI.matrix;
				GUIUtility.RotateAroundPivot(rotAngle, pivot);
				GUI.DrawTexture(zoomButtonRect, zoomGear1);
				GUI.matrix = oldMatrix;
				GUIUtility.RotateAroundPivot(-rotAngle, pivot);
				GUI.DrawTexture(zoomButtonRect, zoomGear2);
				
				GUI.matrix = oldMatrix;
				rotAngle +=0.1f;
				GUI.DrawTexture(fireButtonRect, fireButton);
				GUI.DrawTexture(zoomButtonRect, zoomButton);
				GUI.DrawTexture(reloadButtonRect, reloadButton);
			}
		}
	}
	
	/// <summary>
	/// Touch and mouse positions measure y from the bottom while GUI rects measure from the top, so
	/// y is flipped; on a 720-pixel screen, y 100 is tested as 620.
	/// </summary>
	bool isInBounds(Rect rect, Vector2 position) {
		Vector2 touch = new Vector2(position.x, Screen.height - position.y);
		return rect.Contains(touch);
	}
	
	/// <summary>
	/// Instantiates a copy of the scene's Timer object and sets its duration; Start calls this with
	/// 4.
	/// </summary>
	GameTimer CreateTimer(int delay_)
	{
		GameObject timerCopy = (GameObject)Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);
		GameTimer timer = (GameTimer)timerCopy.GetComponent("GameTimer");
		timer.SetTimeDuration(delay_);
		
		return timer;
	}
	
	
	
	void PlayButtonSound() {
		audio.PlayOneShot(sound_buttonClick);
	}
	
	/// <summary>
	/// Ends the analytics session on mobile platforms only.
	/// </summary>
	void OnApplicationQuit(){
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			FlurryAgent.Instance.onEndSession();
		}
		
	}
	
}
