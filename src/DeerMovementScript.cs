/*
 * Alerted by a shot when doAlert, the deer run forward; on the last bullet they stop.
 */
using UnityEngine;

public class DeerMovementScript : MonoBehaviour {
	public bool doAlert;
	public Transform[] deers;
	public float speed = 5f;
	bool isRunning;

	void startDeerRunning()
	{
		isRunning = true;
	}

	void lastBulletFired()
	{
		isRunning = false;
	}

	void Update () {
		if (isRunning && !GameConstants.isGamePaused)
			foreach (Transform deer in deers)
				if (deer.tag == "Deer")
					deer.Translate(Vector3.forward * speed * Time.deltaTime);
	}
}
