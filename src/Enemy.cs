/*
 * An animal's own health count and hit/death state. Child 0 is its model, child 1 its health bar.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	public int health = 1;
	public bool isHit;
	public bool isHeadshotLocked;

	public void decreaseHealth()
	{
		health--;
	}

	public int GetHealth()
	{
		return health;
	}

	public void HitMe()
	{
		isHit = true;
		transform.GetChild(0).animation.Play("Death");
		transform.GetChild(0).GetComponent<GravityScript>().isDead = true;
		iTween.Stop(gameObject);
	}

	void lastBulletFired()
	{
		transform.GetChild(0).animation.Stop();
		iTween.Stop(gameObject);
	}

	public static void resumeAnimations()
	{
		foreach (GameObject deer in GameObject.FindGameObjectsWithTag("Deer"))
			deer.transform.GetChild(0).animation.Play();
	}
}
