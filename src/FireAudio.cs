/*
 * Each frame, sets this object's audio volume to twice its particle system's start-colour alpha.
 */
using UnityEngine;

public class FireAudio : MonoBehaviour {
	// Update is called once per frame
	void Update () {
			audio.volume = particleSystem.startColor.a * 2;
				}
}
