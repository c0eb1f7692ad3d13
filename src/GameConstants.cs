/*
 * Holds game-wide state in static fields that any script reads and writes directly, so the values
 * outlive scene loads. Reset clears only the four run-state flags; kills, cash, rank, timer values
 * and the selected-weapon fields keep their values.
 */
using UnityEngine;

public static class GameConstants
{
	public static bool isGameOver = false;
	public static bool isGamePaused = false;
	public static bool isGameStarted = false;
	public static bool isFireEnabled = true;
	public static bool isShowingObjective = false;
	public static bool isSlowMotionBullet = false;
	public static bool isAttacked = false;
	public static int totalKills = 0;
	public static int totalHeadshots = 0;
	public static int mm = 0;
	public static int ss = 20;
	public static int totalCash = 0;
	public static int rank = 1;  
	public static int Action = 0;
	public static int levelNo = 1;
	public static int TotalDeerKilled = 0;
	public static string sceneToLoad ="MainMenu";
	public static bool purchasingWeapon =false;
	public static bool wasLastBullet = false;
	public static bool gameComplete =false;
	public static int recommendedWeapon = -1;
	public static bool wasHeadShot = false;
	/// <summary>
	/// Read from PlayerPrefs once, when the class is first initialised; setDefaultGun later changes
	/// the stored preference but not this field.
	/// </summary>
	public static string SelectedWeaponName =PlayerPrefs.GetString("Selected Gun");
	public static int SelectedWeaponPoints = 1; 
	public static int SelectedWeaponKillPower = 5;  
	public static int selectedPrice = 200;
	public static int currentObjectivePrice = 0;
	public static string currentObjectiveText = "This is the objective to Kill 1 deer with headshots";


	/// <summary>
	/// Writes the preference only, so the new gun shows up in SelectedWeaponName only after the
	/// static fields are initialised again.
	/// </summary>
	public static void setDefaultGun() 
	{
		PlayerPrefs.SetString("Selected Gun","Rifle");
	}
	
	
	public static void Reset()
	{
		isGameOver = false;
		isGamePaused = false;
		isGameStarted = false;
		isFireEnabled = true;
	}
}
