using UnityEngine;

public class CameraParams : MonoBehaviour {
	public float minCamOffsetX;
	public float maxCamOffsetX;
	public float minCamOffsetY;
	public float maxCamOffsetY;
}
