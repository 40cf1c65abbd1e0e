using UnityEngine;

public class PlayGames : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// 0, which is also the unset default, means activate Play Games and sign in.
		if(PlayerPrefs.GetInt("PlayGames") == 0)
		{ 
			GooglePlayGames.PlayGamesPlatform.Activate();
			Social.localUser.Authenticate ((bool success) => {
				if (success) {
					print("success");
				}else{
					print("nosuccess");
				}
			});
		}
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
