/*
 * Recycles the level as this trigger volume passes track pieces. Each pattern or house it touches
 * is destroyed two seconds later and replaced by a random prefab placed 10 × panels units further
 * along z, while sidewalks are simply moved there. Update sets how many patterns may be drawn from
 * the player's Score.Zeit, so later in a run the picks come from more of the Patterns array.
 */
using UnityEngine;

public class Ereaser : MonoBehaviour {
	public int panels = 0;
	public GameObject[] Patterns;
	int AnzahlPatterns;
	int AnzahlPatternsSchwierigkeitsgrad;
	int previusAdded = 0;
	public GameObject Spieler;
	public GameObject[] HäuserL;
	public GameObject[] HäuserR;
	// Use this for initialization
	void Start () {
		AnzahlPatterns = Patterns.Length;
		Spieler.GetComponent<Score>();
	}
	void OnTriggerEnter(Collider GetroffenesObjekt) {
		if (GetroffenesObjekt.tag == "Pattern") {
			// With panels = 5, a piece at z = 20 is respawned at z = 70; x is always reset to 0.
			float zpos = GetroffenesObjekt.transform.position.z + 10f*panels;
			Vector3 objpos = new Vector3(0, GetroffenesObjekt.transform.position.y - 0f, zpos);
			Destroy (GetroffenesObjekt.gameObject, 2f);
			System.Random rnd = new System.Random ();
			// Patterns must hold at least as many prefabs as the current count, or this index runs
			// past the array.
			int b = rnd.Next (0, AnzahlPatternsSchwierigkeitsgrad);
			// After pattern 7 or 8, and while Zeit is under 400, the next pick is limited to
			// indices 0 to 5.
			if(previusAdded==7||previusAdded==8) {
				if(Spieler.GetComponent<Score>().Zeit<400) {b = rnd.Next (0, 6);}
			}
			Instantiate(Patterns[b], objpos, Quaternion.identity);
			previusAdded=b;
		}
		if (GetroffenesObjekt.tag == "Sidewalk") {
			float zpos = GetroffenesObjekt.transform.position.z + 10f*panels;
			Vector3 objpos = new Vector3(0, GetroffenesObjekt.transform.position.y, zpos);
			GetroffenesObjekt.transform.position = objpos;
		}
		if (GetroffenesObjekt.tag == "Haus L") {
			float zpos = GetroffenesObjekt.transform.position.z + 10f*panels;
			Vector3 objpos = new Vector3(0, GetroffenesObjekt.transform.position.y - 0f, zpos);
			Destroy (GetroffenesObjekt.gameObject, 2f);
			System.Random rnd = new System.Random ();
			int t = rnd.Next (0, HäuserL.Length);
			Instantiate(HäuserL[t], objpos, HäuserL[t].transform.rotation);
		}
		if (GetroffenesObjekt.tag == "Haus R") {
			float zpos = GetroffenesObjekt.transform.position.z + 10f*panels;
			Vector3 objpos = new Vector3(0, GetroffenesObjekt.transform.position.y - 0f, zpos);
			Destroy (GetroffenesObjekt.gameObject, 2f);
			System.Random rnd = new System.Random (System.DateTime.Now.Millisecond + 1);
			int t = rnd.Next (0, HäuserR.Length);
			Instantiate(HäuserR[t], objpos, HäuserR[t].transform.rotation);
		}

	}
	// Update is called once per frame
	void Update () {
		// Later checks override earlier ones, so Zeit 200 passes both the 80 and the 150 tests and
		// ends at 9.
		if (Spieler.GetComponent<Score> ().Zeit <= 40) {
			AnzahlPatternsSchwierigkeitsgrad = 4; //realNumberOfPatterns = 4
		}
		if (Spieler.GetComponent<Score> ().Zeit > 40 && Spieler.GetComponent<Score> ().Zeit <= 80) {
			AnzahlPatternsSchwierigkeitsgrad = 5; //realNumberOfPatterns = 5
		}
		if (Spieler.GetComponent<Score> ().Zeit > 80) {
			AnzahlPatternsSchwierigkeitsgrad = 7; //realNumberOfPatterns = 7
		}
		if (Spieler.GetComponent<Score> ().Zeit > 150) {
			AnzahlPatternsSchwierigkeitsgrad = 9; //realNumberOfPatterns = 9
		}
		if (Spieler.GetComponent<Score> ().Zeit > 250) {
			AnzahlPatternsSchwierigkeitsgrad = 10; //realNumberOfPatterns = 10
		}
	}
}
