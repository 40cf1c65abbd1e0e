/*
 * Shows the saved hat by enabling the renderer of the Hats entry at index HatID.
 */
using UnityEngine;

public class HatManager : MonoBehaviour {

	public GameObject[] Hats;
	public int HatID;

	// Use this for initialization
	void Start () {
		HatID = PlayerPrefs.GetInt ("HatID");
		Hats [HatID].gameObject.renderer.enabled = true;
	}

}
