using UnityEngine;

public class KameraBewegung : MonoBehaviour {
	public GameObject Spieler; //Hier muss der Spieler über den Inspector gezogen werden
	private float offsetz;
	private float offsety;
	// Use this for initialization
	void Start () {
		// Offsets are taken once at start, so the camera keeps that distance behind and above
		// while x stays fixed.
		offsetz = Spieler.transform.position.z - transform.position.z;
		offsety = Spieler.transform.position.y - transform.position.y;
	}
	
	// Update is called once per frame
	void Update () { //bewegt die Kamera
		transform.position = new Vector3 (transform.position.x, Spieler.transform.position.y - offsety, Spieler.transform.position.z - offsetz);
	}
}
