/*
 * Loads the level-selection and weapon-selection scenes, keeping the scene to go back to.
 */
using UnityEngine;

public class SceneSwitcher : MonoBehaviour {
	public static string previousScene = "MainMenu";

	public void LoadLevelSelectionScene(string from)
	{
		previousScene = from;
		Application.LoadLevel("LevelSelectionScene");
	}

	public void LoadWeaponSelectionScene(string from)
	{
		previousScene = from;
		Application.LoadLevel("WeaponSelectionScene");
	}

	public string GetMainMenuScene()
	{
		return "MainMenu";
	}

	public string GetMoreScene()
	{
		return "MoreScene";
	}
}
