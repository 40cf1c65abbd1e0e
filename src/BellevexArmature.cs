using UnityEngine;

/// <summary>
/// Slide flags are static, shared by all instances and kept across scene loads.
/// </summary>
public class BellevexArmature : MonoBehaviour 
{

	public static bool idle = true;
	private bool issliding = false;
	public static bool sliding = false;
	private float StartPosition;
	bool WischStart = false;

	public static int SlideState = 0;
	//0 = nixs = mit rennen
	//1 = start = mit in animation
	//2 = Idle = mit Idle Loop
	//3 = weg = rausn slide
	
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Input is ignored while paused.
		if (Time.timeScale > 0)
		{
			if(Input.touchCount > 0)
			{
				if (!WischStart)
				{
					// The swipe origin is the first touch's height when it begins.
					StartPosition = Input.touches[0].position.y;
					WischStart = true;
					issliding = false;
				}
				else if(Input.touches[0].position.y + Screen.height/50 < StartPosition)
				{
					issliding = true;
					// Only from state 0, so one slide per cycle.
					if(SlideState == 0)
					{
						Slide();
						SlideState = 1;
					}
				}
			}

			else
			{
				issliding = false;
				WischStart = false;
			}




			if(idle){animation.Play("Armature|Bellevex Fahren");}
			// Back to riding once no slide clip is playing.
			if(!animation.IsPlaying("Armature|Bellevex Slide in") && !animation.IsPlaying("Armature|Bellevex Slide Idle") && !animation.IsPlaying("Armature|Bellevex Slide Out")) {idle = true;}
			
			//SlideState = 1 nach Slide in
			if(!animation.IsPlaying("Armature|Bellevex Slide in") && SlideState==1) {SlideState = 2;}	
			
			//SlideState = 2 wenn slide starten
			if(issliding == true && SlideState==2) 
			{
				idle = false;
				animation.Play("Armature|Bellevex Slide Idle"); 
			}
			
			// Lifting the finger while in state 2 starts the slide-out.
			if(Input.touches.Length == 0 && SlideState == 2) {SlideState = 3;}
			
			if(SlideState == 2) {sliding = false;}
			else{sliding = true;}
			//SlideState = 3 wenn slide zu ende
			if(SlideState == 3) 
			{
				idle = false;
				animation.Play("Armature|Bellevex Slide Out"); 
			}
			// Returns to 0 once no downward swipe is held.
			if(issliding == false && SlideState == 3) {SlideState = 0;idle = false;}
		}
	}
	
	public void Slide()
	{
		idle = false;
		// PlayNow starts slide-in at once instead of after the current clip.
		animation.PlayQueued("Armature|Bellevex Slide in", QueueMode.PlayNow);
	}
}
