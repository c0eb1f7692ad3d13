using UnityEngine;

public class OilTank : MonoBehaviour {


	private int damage =0;



	// Use this for initialization
	void Start () {
	}

	public bool DoDamage(){
		
		
		damage=damage+1;
		if(damage==3){
			return true;
		}
		return false;
	}
	
	// Update is called once per frame
	void Update () {

	

	}



}
