/*
 * The health shown on an animal's health bar, lowered by each shot.
 */
using UnityEngine;

public class DinoHealth : MonoBehaviour {
	public float health = 10;
	float fullHealth;

	void Awake () {
		fullHealth = health;
	}

	void reduceHealth(int power)
	{
		health -= power;
		transform.localScale = new Vector3(Mathf.Clamp(health / fullHealth, 0f, 1f), transform.localScale.y, transform.localScale.z);
	}
}
