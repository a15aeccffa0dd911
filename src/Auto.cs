using UnityEngine;


public class Auto : MonoBehaviour {

	float frameTick;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		frameTick				+= Time.deltaTime;
		
		// Restarts the default animation once every second.
		if(frameTick<1.0f)return;
		
		frameTick				= 0;
		
		animation.Play ();
		
	}
	
	void OnClick () {
		
		
	}
	
}
