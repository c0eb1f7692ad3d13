/*
 * The "LoadingForGame" scene's script: loads GameConstants.sceneToLoad.
 */
using UnityEngine;

public class LoadingForGame : MonoBehaviour {
	void Start () {
		Application.LoadLevel(GameConstants.sceneToLoad);
	}
}
