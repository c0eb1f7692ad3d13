/*
 * Exercises the game's scenes end to end on top of the engine stubs. Every test but the table
 * check calls Fresh, directly or through Level, to reset shared static state. A test then drives a
 * scene with text commands passed to Host.Run, such as load, tap, key, aim, press and wait. It
 * asserts on TextMesh text, object visibility, PlayerPrefs, Time and the lines collected from
 * Engine.output. Engine, Time, Input, PlayerPrefs and GameConstants are all static, so one test's
 * leftovers would leak into the next, and test parallelization is therefore turned off for the
 * whole assembly.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// xUnit builds a new class instance for each test, so this list starts empty every time and
	/// only holds output from the running test once Fresh points Engine.output at it.
	/// </summary>
	List<string> log = new List<string>();

	/// <summary>
	/// Puts Time.timeScale back to 1 because game-over tests leave it at 0. The output is
	/// redirected before Host.Setup, so everything written from then on lands in this test's log.
	/// </summary>
	void Fresh(bool android = false)
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		GameConstants.Reset();
		GameConstants.isAttacked = false;
		GameConstants.SelectedWeaponName = "Rifle";
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.WindowsEditor;
		GooglePlayCenterWrapper.signedIn = false;
		Engine.output = log.Add;
		Host.Setup();
	}

	/// <summary>
	/// The weapon name is set after Fresh, which resets it to Rifle. The same string then names the
	/// weapon's GameObject in the loaded level, so it must match an object there or Host.Get has
	/// nothing to return.
	/// </summary>
	FPS Level(int n, string weapon = "Rifle", bool android = false)
	{
		Fresh(android);
		GameConstants.SelectedWeaponName = weapon;
		Host.Run("load Level" + n);
		return Host.Get(weapon).GetComponent<FPS>();
	}

	static string Text(string name) { return Host.Get(name).GetComponent<TextMesh>().text; }
	/// <summary>
	/// Uses activeInHierarchy, so an object under an inactive parent counts as hidden even if it is
	/// active itself.
	/// </summary>
	static bool Shown(string name) { return Host.Get(name).activeInHierarchy; }

	/// <summary>
	/// Adds " head" to the aim command for a headshot, fires with Space, then lets 0.2 seconds pass
	/// before the caller asserts.
	/// </summary>
	static void Shoot(string animal, bool head = false)
	{
		Host.Run("aim " + animal + (head ? " head" : ""));
		Host.Run("key Space");
		Host.Run("wait 0.2");
	}

	[Fact]
	public void MainMenuStartSetsDefaultsAsksForAdsAndMakesTheExitDialogOnAndroid()
	{
		// The first load and quit run a full menu cycle; prefs and the weapon name are then
		// cleared so the next load has to write the defaults itself.
		Fresh(true);
		Host.Run("load MainMenu");
		Host.Run("quit");
		PlayerPrefs.DeleteAll();
		GameConstants.SelectedWeaponName = "";
		log.Clear();
		Host.Run("load MainMenu");
		Assert.Equal("Rifle", PlayerPrefs.GetString("Selected Gun"));
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedlevels"));
		Assert.Equal(1, PlayerPrefs.GetInt("l2m1"));
		// The first load after clearing asks for the MainMenu interstitial, and the following load
		// expects the BackToMenu one instead.
		Assert.Contains("[ads] getInterestitial(MainMenu)", log);
		Assert.Contains("[android] com.unity.exitdialog.MainActivity.instance.CreateExitDialog()", log);
		Host.Run("load MainMenu");
		Assert.Contains("[ads] getInterestitial(BackToMenu)", log);
		Host.Run("key Escape");
		Assert.Contains("[ads] getExitAd(MainMenu)", log);
		Host.Run("pause");
		Assert.Contains("[ads] onApplicationPause(True)", log);
	}

	[Fact]
	public void MenuButtonsOpenScenesUrlsAndSignIn()
	{
		Fresh(true);
		Host.Run("load MainMenu");
		Host.Run("load MainMenu");
		Host.Run("tap MoreButton");
		Host.Run("tap FBlike");
		Host.Run("tap RateUsButton");
		Assert.Contains("[url] " + AdNetworkID_Android.MORE_APPS_URL, log);
		Assert.Contains("[url] market://details?id=" + AdNetworkID_Android.PACKAGE_NAME, log);
		Host.Run("tap GameCenter");
		Assert.True(GooglePlayCenterWrapper.isSignedIn());
		// Tapping GameCenter must both sign in and show achievements exactly once.
		Assert.Single(log.FindAll(l => l == "[sign-in] showAcievements()"));
		Host.Run("tap PlayButton");
		Assert.Equal("LevelSelectionScene", Application.loadedLevelName);
		Host.Run("load MainMenu");
		Host.Run("tap StoreButton");
		Assert.Equal("WeaponSelectionScene", Application.loadedLevelName);
		Assert.Equal("MainMenu", SceneSwitcher.previousScene);
	}

	[Fact]
	public void RatingDialogShowsAfterHomeAndEachButtonClosesIt()
	{
		Fresh(true);
		// A rateus value of 1 makes the rating dialog appear. While it is up, PlayButton stays on
		// the menu and Escape asks for no exit ad. The buttons then leave 2 (not now, which
		// becomes 0 on the next load) or -1 (like it).
		PlayerPrefs.SetInt("rateus", 1);
		Host.Run("load MainMenu");
		Assert.True(Shown("RatingDialog"));
		Host.Run("tap PlayButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Host.Run("key Escape");
		Assert.DoesNotContain("[ads] getExitAd(MainMenu)", log);
		Host.Run("tap button_notnow");
		Assert.False(Shown("RatingDialog"));
		Assert.Equal(2, PlayerPrefs.GetInt("rateus"));
		Host.Run("load MainMenu");
		Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
		PlayerPrefs.SetInt("rateus", 1);
		Host.Run("load MainMenu");
		Host.Run("tap button_bug");
		Assert.Contains(log, l => l.Contains("EmailActivity.instance.sendEmail"));
		Host.Run("load MainMenu");
		Host.Run("tap button_likeit");
		Assert.Equal(-1, PlayerPrefs.GetInt("rateus"));
		Host.Run("tap PlayButton");
		Assert.Equal("LevelSelectionScene", Application.loadedLevelName);
	}

	[Fact]
	public void LockedMissionOkHidesTheDialogAndEnablesTheButtons()
	{
		Fresh();
		Host.Run("load MainMenu");
		// The buttons are disabled by hand, so PlayButton only works afterwards if OK turned them
		// back on.
		Host.Get("MainMenu").GetComponent<MainMenuScript>().EnableButtons(false);
		Host.Run("tap OkButton");
		Assert.False(Shown("LockedMissionDialog"));
		Host.Run("tap PlayButton");
		Assert.Equal("LevelSelectionScene", Application.loadedLevelName);
	}

	[Fact]
	public void MoreSceneShowsCashBuysUnpaidAndGoesBack()
	{
		Fresh(true);
		PlayerPrefs.SetInt("totalcash", 12345);
		Host.Run("load MoreScene");
		// 12345 is expected grouped with a comma. A PurchaseSuccessful text command leaves the
		// cash unchanged, but a direct SendMessage with the same product string adds 50,000
		// (12,345 to 62,345).
		Assert.Equal("12,345", Text("text_total_cash"));
		Assert.Equal("1", Text("text_total_rank"));
		GameConstants.purchasingWeapon = true;
		Host.Run("tap offer2");
		Assert.Contains("[billing] PurchaseItem(" + AdNetworkID_Android.PACKAGE_NAME + ".offer2) failed: not paid", log);
		Assert.False(GameConstants.purchasingWeapon);
		Assert.Equal(12345, PlayerPrefs.GetInt("totalcash"));
		Host.Run("send MoreScene PurchaseSuccessful " + AdNetworkID_Android.PACKAGE_NAME + ".offer4");
		Assert.Equal("12,345", Text("text_total_cash"));
		Host.Get("MoreScene").SendMessage("PurchaseSuccessful", AdNetworkID_Android.PACKAGE_NAME + ".offer4");
		Assert.Equal("62,345", Text("text_total_cash"));
		Host.Run("key Escape");
		Assert.Equal("WeaponSelectionScene", Application.loadedLevelName);
		Assert.Equal("MoreScene", SceneSwitcher.previousScene);
	}

	[Fact]
	public void LevelActivatesTheSelectedWeaponAndWaitsForBegin()
	{
		FPS fps = Level(7, "Mini");
		Assert.True(Shown("Mini"));
		Assert.False(Shown("Rifle"));
		Assert.Equal(8, fps.bulletsPerMagazine);
		Assert.Equal(0.8f, fps.fireRate);
		Assert.Equal("Kill 2 Boars with headshots", Text("ObjectiveDialogText"));
		Assert.Equal("3,000", Text("ObjectivePrice"));
		Host.Run("wait 2");
		// Space before BeginButton must not fire, so the count stays at the Mini's 8. One second
		// after Begin the clock reads 2:29, from a 2:30 start.
		Host.Run("key Space");
		Assert.Equal("8", Text("Current_Bullet_Num"));
		Host.Run("tap BeginButton");
		Host.Run("wait 1");
		Assert.Equal("2:29", Text("Text_Time"));
		Host.Run("key Space");
		Host.Run("wait 1.1");
		Assert.Equal("Single_Shot", fps.animation.playing);
	}

	[Fact]
	public void TimeUpFailsTheLevel()
	{
		Level(1);
		Host.Run("tap BeginButton");
		// After 31 s the clock reads 0:59, so level 1 starts at 1:30. Another 60 s runs it out,
		// and time stops with timeScale 0.
		Host.Run("wait 31");
		Assert.Equal("0:59", Text("Text_Time"));
		Host.Run("wait 60");
		Assert.Equal("Time's Up !", Text("text_target_objective"));
		Assert.True(Shown("gameover_failed_bg"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void DirectWinOnLevelOneAfterANonLethalHit()
	{
		Level(1);
		Host.Run("tap BeginButton");
		Shoot("Deer1");
		// One body shot costs a bullet (10 to 9) and leaves the deer at health 5. The second kills
		// it, pays 500 and unlocks level 2.
		Assert.Equal("9", Text("Current_Bullet_Num"));
		Assert.Equal(5, Host.Get("Deer1").transform.GetChild(1).GetChild(0).GetComponent<DinoHealth>().health);
		Assert.Equal("0/1", Text("Text_Kill"));
		Shoot("Deer1");
		Assert.Equal("1/1", Text("Text_Kill"));
		Assert.Equal(0, Host.Get("Deer1").transform.GetChild(1).GetChild(0).GetComponent<DinoHealth>().health);
		Host.Run("wait 2");
		Assert.True(Shown("gameover_complete_bg"));
		Assert.Equal(500, PlayerPrefs.GetInt("totalcash"));
		Assert.Equal(2, PlayerPrefs.GetInt("unlockedlevels"));
	}

	[Fact]
	public void FireButtonTouchOnAndroidFiresUntilLifted()
	{
		Level(1, "Rifle", true);
		Host.Run("tap BeginButton");
		Host.Run("aim Dirt");
		// A tap at (720, 50) on Android fires once (9 left). Holding it for 0.5 s fires at least
		// one more.
		Host.Run("press 720 50");
		Host.Run("release");
		Host.Run("wait 1");
		Assert.Equal("9", Text("Current_Bullet_Num"));
		Host.Run("press 720 50");
		Host.Run("wait 0.5");
		Assert.True(int.Parse(Text("Current_Bullet_Num")) < 8);
	}

	[Fact]
	public void SlowMotionBulletWinsWithTheAchievementOnLevelFour()
	{
		Fresh();
		// The cash starts at 100, so 1600 afterwards means the headshot paid 1500. The slow-motion
		// flag is on right after the shot and off within 3 s.
		PlayerPrefs.SetInt("totalcash", 100);
		Host.Run("load Level4");
		Host.Run("tap BeginButton");
		Shoot("Deer1", true);
		Assert.True(GameConstants.isSlowMotionBullet);
		Host.Run("wait 3");
		Assert.False(GameConstants.isSlowMotionBullet);
		Assert.True(Shown("gameover_complete_bg"));
		Assert.Equal(1600, PlayerPrefs.GetInt("totalcash"));
		Assert.Contains("[sign-in] unlockAchievement(achievement_1)", log);
	}

	[Fact]
	public void WrongAnimalBodyKillInHeadshotMissionAndLateWinFail()
	{
		Level(1);
		Host.Run("tap BeginButton");
		// Three failures are checked in one test: a headshot on the wrong animal in level 1, body
		// shots in level 8's headshot-in-a-row mission, and a late kill in level 6 after 50 s,
		// which pays nothing.
		Shoot("Boar", true);
		Host.Run("wait 1.2");
		Assert.True(Shown("gameover_failed_bg"));

		Level(8);
		Host.Run("tap BeginButton");
		Shoot("Deer1");
		Shoot("Deer1");
		Host.Run("wait 2");
		Assert.Equal("Headshots in a row failed.", Text("text_target_objective"));
		Assert.True(Shown("gameover_failed_bg"));

		Level(6, "Mini");
		Host.Run("tap BeginButton");
		Host.Run("wait 50");
		Shoot("Wolf1", true);
		Host.Run("wait 2");
		Assert.True(Shown("gameover_failed_bg"));
		Assert.Equal(0, PlayerPrefs.GetInt("totalcash"));
	}

	[Fact]
	public void ReloadsByItselfAndByTheButtonWhileZoomed()
	{
		FPS fps = Level(2, "Dragonov");
		Host.Run("tap BeginButton");
		// Three Dragonov shots 0.6 s apart empty its magazine and start Reload. The magazine is
		// back at 2 after reloading.
		Host.Run("key Space");
		Host.Run("wait 0.6");
		Host.Run("key Space");
		Host.Run("wait 0.6");
		Host.Run("key Space");
		Host.Run("wait 0.1");
		Assert.Equal("Reload", fps.animation.playing);
		Host.Run("wait 2.3");
		Assert.Equal(2, fps.bulletsPerMagazine);

		fps = Level(2);
		Host.Run("tap BeginButton");
		// A tap at (15, 15) zooms to a field of view of 49 and shows the scope. The reload tap at
		// (770, 195) drops back to 60 while reloading and zooms again at 49 once the magazine is
		// refilled to 10.
		Host.Run("press 15 15");
		Host.Run("release");
		Host.Run("wait 0.3");
		Assert.Equal(49, Camera.main.fieldOfView);
		Assert.True(Shown("Scope"));
		Host.Run("press 400 240");
		Host.Run("release");
		Host.Run("key Space");
		Host.Run("press 770 195");
		Host.Run("release");
		Host.Run("wait 0.3");
		Assert.Equal(60, Camera.main.fieldOfView);
		Host.Run("wait 2.3");
		Assert.Equal(10, fps.bulletsPerMagazine);
		Assert.Equal(49, Camera.main.fieldOfView);
	}

	[Fact]
	public void PauseByEscapeStopsTimerAndAnimalsThenRestartAndHome()
	{
		Level(3);
		Host.Run("tap BeginButton");
		Host.Run("key Escape");
		Assert.True(Shown("GamePauseDialog"));
		Assert.Equal("Kill 1 Boar", Text("pause_objective_text"));
		// Pausing stops the boar's animation. The 5 s spent paused must not count, so the clock
		// still reads 1:30 after resuming. Quitting to the menu sets rateus and ad_flag to 1.
		Assert.Null(Host.Get("Boar1").transform.GetChild(0).animation.playing);
		Host.Run("wait 5");
		Host.Run("tap pause_resume_button");
		Host.Run("wait 0.1");
		Assert.Equal("1:30", Text("Text_Time"));
		Assert.NotNull(Host.Get("Boar1").transform.GetChild(0).animation.playing);
		Host.Run("tap PauseButton");
		Host.Run("tap pause_restart_button");
		Host.Run("wait 0.1");
		Assert.Equal("Level3", Application.loadedLevelName);
		Host.Run("tap BeginButton");
		Host.Run("tap PauseButton");
		Host.Run("tap pause_quit_button");
		Host.Run("wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("rateus"));
		Assert.Equal(1, PlayerPrefs.GetInt("ad_flag"));
	}

	[Fact]
	public void GameOverAsksForTheTwoInterstitialsInTurnAndMainMenuLeaves()
	{
		FPS fps = Level(1, "Rifle", true);
		// Consecutive failures alternate between the GamePlay1 and GamePlay interstitials. The
		// menu button must also restore timeScale to 1.
		fps.MissionFailed();
		Assert.Contains("[ads] getInterestitial(GamePlay1)", log);
		fps.MissionFailed();
		Assert.Contains("[ads] getInterestitial(GamePlay)", log);
		Host.Run("tap gameover_button_mainmenu");
		Host.Run("wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void DoDamageRemovesABarEverySixHitsAndFailsAtTheLast()
	{
		FPS fps = Level(1);
		fps.DoDamage();
		fps.DoDamage();
		// Two hits leave 9 active HealthBar objects, and FindGameObjectsWithTag counts only active
		// ones. With health forced to 1, six more hits end the game.
		Assert.Equal(9, GameObject.FindGameObjectsWithTag("HealthBar").Length);
		fps.health = 1;
		for (int i = 0; i < 6; i++)
			fps.DoDamage();
		Assert.True(GameConstants.isGameOver);
	}

	[Fact]
	public void ShakeHelicopterPutsTheRigBack()
	{
		FPS fps = Level(1);
		Vector3 start = Host.Get("Player").transform.localPosition;
		// The shake must move the Player rig and return it to its exact start within about 1.1 s.
		// An attack after Begin leaves the clock at 1:30 two seconds later.
		fps.shakeHelicopter();
		Host.Run("wait 0.5");
		Assert.NotEqual(start, Host.Get("Player").transform.localPosition);
		Host.Run("wait 0.6");
		Assert.Equal(start, Host.Get("Player").transform.localPosition);
		Host.Run("tap BeginButton");
		fps.playerGoAttacked();
		Host.Run("wait 2");
		Assert.Equal("1:30", Text("Text_Time"));
	}

	[Fact]
	public void GameTimerCountsWithoutPausesTogglesAndResets()
	{
		Level(1);
		GameTimer timer = Host.Get("Timer").GetComponent<GameTimer>();
		// A 2 s timer paused for 3 s reaches an elapsed time of 2 only after 2 s of unpaused
		// running. After Increment(10) and Decrement(100), both reads are expected to be 0.
		timer.SetTimeDuration(2);
		timer.StartTime();
		Host.Run("wait 1");
		Assert.False(timer.Toggle());
		timer.Pause();
		Host.Run("wait 3");
		timer.Resume();
		Host.Run("wait 1.1");
		Assert.Equal(2, timer.GetElapsedTime());
		Assert.True(timer.Toggle());
		Assert.False(timer.Toggle());
		timer.Increment(10);
		Assert.Equal(0, timer.GetElapsedTime());
		timer.Decrement(100);
		Assert.Equal(0, timer.GetElapsedTime());
	}

	[Fact]
	public void SceneComponentsRunInTheLevel()
	{
		Level(1);
		Host.Run("tap BeginButton");
		Host.Run("wait 0.5");
		Assert.True(Host.Get("glow").renderer.material.color.a < 1);
		Assert.True(Host.Get("fire").particleSystem.startColor.a > 0.2f);
		// The fire's audio volume is expected to be twice the particle alpha, to 2 decimal places.
		Assert.Equal(2 * Host.Get("fire").particleSystem.startColor.a, Host.Get("fire").audio.volume, 2);
		Assert.True(Host.Get("fire").light.intensity > 1);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(new Rect(10, 10, 100, 50).width, Host.Get("logo").GetComponent<GUITexture>().pixelInset.width);
		Assert.NotEqual(Vector3.zero, Host.Get("helicopter").transform.position);
		Host.Run("send helicopter OnCollisionEnter");
		Assert.True(Host.Get("helicopter").audio.isPlaying);
		OilTank tank = Host.Get("oil tank").GetComponent<OilTank>();
		// Only the third damage call on the oil tank returns true; the fourth is false again.
		Assert.False(tank.DoDamage());
		Assert.False(tank.DoDamage());
		Assert.True(tank.DoDamage());
		Assert.False(tank.DoDamage());
	}

	[Fact]
	public void GravityAndHealthLookFollowGroundAndCamera()
	{
		Level(1);
		Transform model = Host.Get("Deer1").transform.GetChild(0);
		model.localPosition = new Vector3(0, -1, 0);
		Host.Run("wait 0.5");
		// A model placed below ground is expected to rise. Once Dirt is inactive, Physics.Raycast
		// skips it because it only tests active objects, and the model falls.
		Assert.True(model.position.y > -1);
		Host.Get("Dirt").SetActive(false);
		float y = model.position.y;
		Host.Run("wait 0.1");
		Assert.True(model.position.y < y);
		Host.Get("health bar").SetActive(true);
		Host.Run("wait 0.1");
		Transform bar = Host.Get("health bar").transform;
		float distance = (Camera.main.transform.position - bar.position).magnitude;
		// The health bar's x scale should be a tenth of its distance from the main camera, to 1
		// decimal place.
		Assert.Equal(distance / 10, bar.localScale.x, 1);
	}

	[Fact]
	public void MenuCameraTurnsWithATouchPitchClamped()
	{
		Fresh(true);
		Host.Run("load MainMenu");
		// A large upward drag is expected to clamp pitch at about 10.6 with no roll. A stationary
		// touch afterwards must leave the yaw unchanged.
		Input.touches.Add(new Touch { deltaPosition = new Vector2(50, 500), phase = TouchPhase.Moved });
		Host.Run("wait 0.2");
		Vector3 e = Host.Get("Main Camera").transform.eulerAngles;
		Assert.Equal(10.6f, e.x, 1);
		Assert.Equal(0, e.z, 1);
		Assert.NotEqual(0, e.y);
		Input.touches[0] = new Touch { phase = TouchPhase.Stationary };
		Host.Run("wait 0.2");
		Input.touches.Clear();
		Assert.Equal(e.y, Host.Get("Main Camera").transform.eulerAngles.y);
	}

	[Fact]
	public void GameConstantsResetClearsRunFlagsAndDefaultGunWritesThePreference()
	{
		Fresh();
		GameConstants.isGameOver = GameConstants.isGamePaused = GameConstants.isGameStarted = true;
		GameConstants.isFireEnabled = false;
		GameConstants.totalKills = 7;
		GameConstants.SelectedWeaponName = "Mini";
		// Reset clears the run flags but keeps totalKills and the weapon name, while setDefaultGun
		// only writes Rifle into the preference.
		GameConstants.Reset();
		GameConstants.setDefaultGun();
		Assert.False(GameConstants.isGameOver || GameConstants.isGamePaused || GameConstants.isGameStarted);
		Assert.True(GameConstants.isFireEnabled);
		Assert.Equal(7, GameConstants.totalKills);
		Assert.Equal("Mini", GameConstants.SelectedWeaponName);
		Assert.Equal("Rifle", PlayerPrefs.GetString("Selected Gun"));
	}

	[Fact]
	public void LevelTablesAgreeWithTheRules()
	{
		// For each of 20 levels, exactly one of the three kill tables is positive. The objective
		// text must contain the first three letters of the target name, e.g. "Boa" in "Kill 1
		// Boar".
		for (int i = 0; i < 20; i++) {
			int positive = (LevelSelection.normalKill[i] > 0 ? 1 : 0) + (LevelSelection.headshotKill[i] > 0 ? 1 : 0) + (LevelSelection.headshotRowKill[i] > 0 ? 1 : 0);
			Assert.Equal(1, positive);
			Assert.Contains(LevelSelection.targetNames[i].Substring(0, 3), LevelSelection.missionObjectives[i]);
		}
	}
}
