/*
 * Keeps the player and stops and restarts the animals it holds.
 */
using UnityEngine;

public class Area : MonoBehaviour {
	public Enemy[] animals;
	FPS player;

	public void SetPlayer(FPS p)
	{
		player = p;
	}

	public void Pause()
	{
		foreach (Enemy animal in animals)
			animal.transform.GetChild(0).animation.Stop();
	}

	public void Resume()
	{
		foreach (Enemy animal in animals)
			if (!animal.isHit)
				animal.transform.GetChild(0).animation.Play();
	}
}
