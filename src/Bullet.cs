/*
 * The slow-motion last shot: flies to its target with its camera (child 0) shown; on arrival the
 * animal dies and the level is won through the player's FPS.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
	public float speed = 10f;
	GameObject target;
	FPS player;

	public void setTargetObject(GameObject target_)
	{
		target = target_;
		player = GameObject.Find(GameConstants.SelectedWeaponName).GetComponent<FPS>();
		player.SendMessage("lastBulletFired");
	}

	public void showCamera()
	{
		transform.GetChild(0).gameObject.SetActive(true);
	}

	void Update () {
		Vector3 way = target.transform.position - transform.position;
		if (way.magnitude > speed * Time.deltaTime) {
			transform.position = transform.position + way.normalized * speed * Time.deltaTime;
			return;
		}
		target.transform.root.GetComponent<Enemy>().HitMe();
		GameConstants.isSlowMotionBullet = false;
		player.MissionSuccessfull();
		Destroy(gameObject);
	}
}
