    /*
     * Runs the level's pause, fail and complete flow and the countdown timer display. Each Update
     * checks Escape to pause, freezes time while paused, counts down the static time once
     * startupscreen.timebool is set, and calls level_failed or level_complete when health runs
     * out, time runs out or an object named mission_complete_object exists. These handlers turn
     * off the player controllers and gun and show a menu. The resume, restart, main_menu and next
     * buttons turn them back on and restore Time.timeScale to 1. OnGUI writes the remaining time
     * as m:ss into Timertxt.
     */
    using UnityEngine;
	using UnityEngine.UI;

public class game_menus_control : MonoBehaviour {

    public bool pause_bool;
    public bool level_complete_bool;
    public GameObject game_pause_menu;
    public GameObject level_complete_menu;
    public GameObject level_failed_menu;
    public FPSController fcontroller;
    public FPSInputControllerMobile fpinputcontroller;
    public GunHanddle gunhandle;
    public GameObject gun;
    /// <summary>
    /// Static countdown in seconds, set by startupscreen.Start from the build index and read by
    /// OnGUI; it keeps its value across scene loads.
    /// </summary>
    public static float time;
    private player_health phealth;
    public GameObject player;
	private GUIStyle myguistyle;

	/// <summary>
	/// One-shot flags: the first pause, completion or failure writes a PlayerPrefs key, and later
	/// calls on this instance skip the write.
	/// </summary>
	public bool PauseAd = true;
	public bool LCAd = true;
	public bool LFAd = true;
	public Text Timertxt;

    // Use this for initialization
    void Start () {
		Time.timeScale = 1;
        phealth = player.GetComponent<player_health>();
        pause_bool = false;
        game_pause_menu.SetActive(false);
        level_complete_menu.SetActive(false);
        level_failed_menu.SetActive(false);
    }//start end
	
	// Update is called once per frame
	void Update () {
        // GetKey is true on every frame the key is held, so pause_screen_button runs repeatedly.
        // Pausing is allowed while either time remains or health is above zero.
        if (Input.GetKey(KeyCode.Escape))
        {
			if (GameObject.Find("mission_complete_object") == null)
			{
				if (time>0 || phealth.currentHealth > 0)
				{
					pause_screen_button();
					pause_bool = true;
					Debug.Log("Escape Pressed");
				}
			}
        }//input check

        // pause_screen_button does not touch timeScale itself; the freeze happens here, and resume
        // sets pause_bool false and timeScale back to 1.
        if (pause_bool == true)
        {
            Time.timeScale = 0;
            Debug.Log("Game Paused");


        }//if



        if (phealth.currentHealth <= 0)
        {
			level_failed();
        }//if end

        // Until the start screen's play button sets timebool, the timer does not count down.
        if (startupscreen.timebool == true)
        {
            time = time - Time.deltaTime;
        }//if end
        // If time was never set above 0 for this scene, this fails the level on the first frame.
        // Both fail checks and the completion check run every frame while they hold, so their
        // handlers repeat each frame.
        if (time <= 0)
        {			
			level_failed();
        }//if end

        if (GameObject.Find("mission_complete_object") != null)
        {
			level_complete();
        }//if end	

    }//Update end

    public void resume()
    {
        Time.timeScale = 1;
        pause_bool = false;
        fcontroller.enabled = true;
        fpinputcontroller.enabled = true;
        gunhandle.enabled = true;
        gun.SetActive(true);
        game_pause_menu.SetActive(false);

    }//resume end

    public void restart()
    {
        Time.timeScale = 1;
        pause_bool = false;
        fcontroller.enabled = true;
        fpinputcontroller.enabled = true;
        gunhandle.enabled = true;
        gun.SetActive(true);
        Application.LoadLevel(Application.loadedLevel);
    }//restart end

    public void main_menu()
    {
        Time.timeScale = 1;
        fcontroller.enabled = true;
        pause_bool = false;
        fpinputcontroller.enabled = true;
        gunhandle.enabled = true;
        gun.SetActive(true);
        Application.LoadLevel(0);

    }//main_menu end

    /// <summary>
    /// Maps build index 2 to 3, 3 to 4 and 4 to 5; from any other index it only resets timeScale.
    /// </summary>
    public void next()
    {
        Time.timeScale = 1;
        if (Application.loadedLevel == 2)
        {
            fcontroller.enabled = true;
            fpinputcontroller.enabled = true;
            gunhandle.enabled = true;
            gun.SetActive(true);
			Application.LoadLevel(3);
        }//app loaded leve

        if (Application.loadedLevel == 3)
        {
            fcontroller.enabled = true;
            fpinputcontroller.enabled = true;
            gunhandle.enabled = true;
            gun.SetActive(true);
			Application.LoadLevel(4);
        }//app loaded leve

        if (Application.loadedLevel == 4)
        {
            fcontroller.enabled = true;
            fpinputcontroller.enabled = true;
            gunhandle.enabled = true;
            gun.SetActive(true);
			Application.LoadLevel(5);
        }//app loaded leve
    }//next end

   public void pause_screen_button()
    {
		if (PauseAd)
		{
			PlayerPrefs.SetInt("Pause", 1);
			PauseAd = false;
		}
        pause_bool = true;
        fcontroller.enabled = false;
        fpinputcontroller.enabled = false;
        gunhandle.enabled = false;
        gun.SetActive(false);
        game_pause_menu.SetActive(true);
    }//pause_button
    
   /// <summary>
   /// Besides showing the completion menu, it stores 0 under the lock key matching the current
   /// scene name (Game_level_1 to L1Lock, and so on up to 4).
   /// </summary>
   public void level_complete()
    {
		if (LCAd)
		{
			PlayerPrefs.SetInt("LevelCompleteAd", 1);
			LCAd = false;
		}
		print("aya gaya hai is mein");
        Time.timeScale = 0;
        fcontroller.enabled = false;
        fpinputcontroller.enabled = false;
        gunhandle.enabled = false;
        gun.SetActive(false);        
        level_complete_menu.SetActive(true);//level complete menu

        if (Application.loadedLevelName == "Game_level_1")
        {
            PlayerPrefs.SetInt("L1Lock", 0);
        }
        if (Application.loadedLevelName == "Game_level_2")
        {
            PlayerPrefs.SetInt("L2Lock",0);
        }
        if (Application.loadedLevelName == "Game_level_3")
        {
            PlayerPrefs.SetInt("L3Lock",0);
        }
        if (Application.loadedLevelName == "Game_level_4")
        {
            PlayerPrefs.SetInt("L4Lock",0);
        }
    }//level complete
    
   public void level_failed()
    {
		if (LFAd)
		{
			PlayerPrefs.SetInt("GameOverAd", 1);
			LFAd = false;
		}
		Time.timeScale = 0;
		print("level_fail_hu_gaya");
        fcontroller.enabled = false;
        fpinputcontroller.enabled = false;
        gunhandle.enabled = false;
        gun.SetActive(false); 
        level_failed_menu.SetActive(true);
    }//level failed


	public void OnGUI()
	{


		// The cast truncates toward zero. Example: time = 75.6 gives 75, so minutes 1 and seconds
		// 15 show as "1:15"; any value from -1 to 0 shows "0:00".
		if (time > -1) 
		{
			int minutes = ((int)time / 60);

			int seconds = ((int)time % 60);

			Timertxt.text = string.Format("{0:0}:{1:00}", minutes, seconds); 

		}// time > -1 end
	}//OnGUI end
}//class end
