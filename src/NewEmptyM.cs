/*
 * Slides the object between a left and a right pose according to device tilt. Start sets Poses to
 * −2.83, 0 and 2.83 on x, so the array needs at least three slots.
 */
using UnityEngine;

public class NewEmptyM : MonoBehaviour {

	public float Grad = 0.2f;
	public float offset = 0.05f;
	float LinksRechts = 2.83f;
	private int CurPose = 1;
	private float Tilt;

	public Vector3[] Poses;
	// Use this for initialization
	void Start () {
		Poses[0] = new Vector3 (-LinksRechts, 0, 0);
		Poses[1] = new Vector3 (0, 0, 0);
		Poses[2] = new Vector3 (LinksRechts, 0, 0);
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log (Input.acceleration.x);
		if (Input.acceleration.x < -(Grad+offset)) {
			CurPose = 0;
		}
		if (Input.acceleration.x > Grad+offset) {
			CurPose = 2;
		}
		if(-Grad < Input.acceleration.x) {if(Input.acceleration.x < Grad) {
				CurPose = 1;
		}}

		// Lerp clamps its factor to 0..1, so x = 0.25 gives Tilt 0.75 and a position x of about
		// 1.415.
		Tilt = Mathf.Lerp(0, 1, Input.acceleration.x +0.5f);
		transform.position = Vector3.Lerp(Poses[0], Poses[2], Tilt);
	}
}
