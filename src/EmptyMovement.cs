using UnityEngine;

public class EmptyMovement : MonoBehaviour {
	public float klammer = 0;

	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Tilt is snapped to steps of 0.05, e.g. x 0.65 gives 0.65/1.3 = 0.5.
		float accelX = Mathf.Round(Input.acceleration.x/1.3f*20)/20;

		// At Sensitivity 3 the factor is 10.5; x stays within ±klammer.
		transform.position = new Vector3 (Mathf.Clamp(accelX *(6 + PlayerPrefs.GetInt("Sensitivity")*1.5f), -klammer, klammer), 0, 0);
		transform.eulerAngles = new Vector3 (0, 0, Mathf.Clamp(accelX * -30, -20, 20));
	}
}
