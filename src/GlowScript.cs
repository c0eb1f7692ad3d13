/*
 * Pulses the material alpha between about 0 and 1 at speed per second, reversing direction once it
 * drops below 0 or reaches 1; each write also forces the colour's RGB to white.
 */
using UnityEngine;

public class GlowScript : MonoBehaviour {
	public float speed;
	bool fadeOut = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (renderer.material.color.a < 0)
			fadeOut = false;
		else if (renderer.material.color.a >= 1)
			fadeOut = true;
		
		if (fadeOut)
			renderer.material.color = new Color (1,1,1, renderer.material.color.a - speed * Time.deltaTime);
		else
			renderer.material.color = new Color (1,1,1, renderer.material.color.a + speed * Time.deltaTime);
			
	}
}
