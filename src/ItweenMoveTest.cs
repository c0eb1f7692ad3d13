/*
 * Moves this object along the iTween path named helipath, advancing 0.00002 of the path each frame
 * while the game is neither paused nor over and wrapping to the start at the end. The object faces
 * a point a tenth further along the path, and its audio plays on the first collision only.
 */
using UnityEngine;

public class ItweenMoveTest : MonoBehaviour {
				float percentage = 0;
				Vector3[] path;
	public AudioClip sound_helicopterFallingDown;
	bool isHeliCollided = false;
	// Use this for initialization
	void Start () {
			path = iTweenPath.GetPath ("helipath");
		}
	
	// Update is called once per frame
	void Update () {
		if(!GameConstants.isGamePaused && !GameConstants.isGameOver)
		{
			iTween.PutOnPath(transform.gameObject, path, percentage);
			percentage+=0.00002f;
		}
			transform.LookAt(iTween.PointOnPath(path, percentage + 0.1f));
			if (percentage >= 1) 
					percentage = 0;
				}
	void OnCollisionEnter(Collision collision)
	{
			
			if(!isHeliCollided)
			{
				audio.Play();
				isHeliCollided = true;
			}
	}

}
