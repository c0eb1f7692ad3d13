using UnityEngine;

public class PathProps : MonoBehaviour {

	public float movementSpeed;
	public float rotationSpeed;

	// Use this for initialization
	void Start () {
	}

}
