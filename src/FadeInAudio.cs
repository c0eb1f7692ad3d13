/*
 * Mutes all audio on wake, then each frame sets the listener volume from the fade field.
 */
using UnityEngine;

public class FadeInAudio : MonoBehaviour {
				public float fade;
	void Awake () {
			AudioListener.volume = 0f;
				}
	
	// Update is called once per frame
	void Update () {
			AudioListener.volume = fade;			
			}
}
