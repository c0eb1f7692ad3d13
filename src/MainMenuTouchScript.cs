using UnityEngine;

public class MainMenuTouchScript : MonoBehaviour {

	public Transform mainCamera;
	bool isTouched;
	Touch touch2Watch;
	float rotationX;
	float rotationY;
	
	public int invertPitch = 1;
	
	public float rotationSpeed = 10f ;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.touchCount > 0) {
			
			     touch2Watch = Input.GetTouch(0);
			     isTouched = true;
		}	

		if(isTouched ) { 
			 print ("dkdkdkkdkdkdkd1");
				
				rotationX -= touch2Watch.deltaPosition.x * -invertPitch * rotationSpeed * Time.deltaTime;
				rotationY -= touch2Watch.deltaPosition.y * -invertPitch * rotationSpeed * Time.deltaTime;
				
				// need to mathf.clamp the rotation y so we can't go too far up or down
				rotationY = Mathf.Clamp(rotationY, -10f, 10f);				
				mainCamera.eulerAngles = new Vector3(0.6430664f + rotationY, rotationX, 0f);
			print ("dkdkdkkdkdkdkd");
			
			
		}

		if (isTouched && Input.touchCount == 0) {
			isTouched = false;

		}			
	}
}
