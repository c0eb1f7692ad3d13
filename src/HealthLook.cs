/*
 * Each frame, turns this object toward the Main Camera, scales it in proportion to its distance
 * from Camera.main so that its size on screen stays about the same, and sets its height to the
 * local height of the root's first child plus yOffset.
 */
using UnityEngine;

public class HealthLook : MonoBehaviour {
	Camera mainCamera;
	float camX;
	public float yOffset;
	public float sizeOffset;
	// Use this for initialization
	void Start () {
			mainCamera = GameObject.Find("Main Camera").camera;
			camX = mainCamera.transform.localEulerAngles.y;
	}
	
	// Update is called once per frame
	void Update () {
			transform.LookAt(mainCamera.transform);
			float scale = (Camera.main.transform.position - transform.position).magnitude;
			// Example: at distance 20 with sizeOffset 10, the scale is 2 on every axis; a
			// sizeOffset of zero divides by zero.
			transform.localScale = new Vector3(scale / sizeOffset, scale / sizeOffset, scale / sizeOffset);
			float height = transform.root.GetChild(0).localPosition.y + yOffset;
			transform.localPosition = new Vector3(transform.localPosition.x,height, transform.localPosition.z);
				}
}
