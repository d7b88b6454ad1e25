    /*
     * Sets up the start screen for a level and starts play when its button is pressed. Start
     * clears timebool, sets game_menus_control.time by build index and hides the player, HUD,
     * enemies and slider behind the startup camera and canvas. playbutton reverses those states
     * and sets timebool, which lets game_menus_control begin counting down.
     */
    using UnityEngine;

public class startupscreen : MonoBehaviour {

	public GameObject player;
	public GameObject pausebutton;
	public GameObject healthbar;
	public GameObject startscreencanvas;
	public GameObject startupcamera;
	public GameObject enemies_activation;
	public GameObject slider;
	public static bool timebool;
	public static bool patrollingpointactivebool;
	// Use this for initialization
	void Start () {
		timebool = false;
		// Build indices 2 and 3 get 120 seconds and 4 and 5 get 90; any other index leaves the
		// static time as it was.
		if (Application.loadedLevel == 2) 
		{
			game_menus_control.time=120;
		}//if end
		if (Application.loadedLevel == 3) 
		{
			game_menus_control.time=120;
		}//if end

		if (Application.loadedLevel == 4) 
		{
			game_menus_control.time=90;
		}//if end

		if (Application.loadedLevel == 5) 
		{
			game_menus_control.time=90;
		}//if end
		patrollingpointactivebool = false;
		player.SetActive (false);
		pausebutton.SetActive (false);
		healthbar.SetActive (false);
		startscreencanvas.SetActive (true);
		startupcamera.SetActive (true);
		enemies_activation.SetActive (false);
		slider.SetActive (false);
	}//Start end
	
	// Update is called once per frame
	void Update () {
	}//Update end
	public void playbutton()
	{
		timebool = true;
		print ("aaaa");
		player.SetActive (true);
		pausebutton.SetActive (true);
		healthbar.SetActive (true);
		startscreencanvas.SetActive (false);
		startupcamera.SetActive (false);
		// A static flag that playbutton sets true and Start resets to false.
		patrollingpointactivebool = true;
		enemies_activation.SetActive (true);
        slider.SetActive(true);
	}//playbutton end

}//class end
