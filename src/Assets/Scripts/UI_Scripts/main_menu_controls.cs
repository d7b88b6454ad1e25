    using UnityEngine;
    using UnityEngine.Advertisements; 

/// <summary>
/// Main menu screen switching, ad setup and quit confirmation.
/// </summary>
public class main_menu_controls : MonoBehaviour {
	public GameObject main_menu_screen;
	public GameObject start_button;
	public GameObject share_button;
	public GameObject more_button;
	public GameObject settings_button;
	public GameObject settings_screen;
    public GameObject exit_screen;

	// Use this for initialization
	void Start () {

        // The second argument enables test mode.
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", true);  

		main_menu_screen.SetActive (true);
		settings_screen.SetActive (false);
        exit_screen.SetActive(false);

	}//Start end
	
	// Update is called once per frame
	void Update () {
    
	}//Update end

    public void button_play()
    {
        // Play loads the next scene in build order after the menu.
        Application.LoadLevel(Application.loadedLevel + 1);
    }//button play end
    public void button_settings()
    {
        settings_screen.SetActive(true);
    }//button_settings end
    public void button_share()
    {

        
    }//button_share end
    public void button_moreapps()
    {

        // Opens the store page in the system browser.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }//button_moreapps end
    public void button_help()
    { }//button_help end
    public void sound_off()
    {
        
    }//sound_off end
    public void sound_on()
    {
       
    }//sound_on end
    public void music_off()
    {
       
    }//music_off end
    public void music_on()
    {

       
    }//music_on end
    public void Back_to_main_menu()
    {
        main_menu_screen.SetActive(true);
        settings_screen.SetActive(false);
    }//Back_to_main_menu end
    /// <summary>
    /// The exit prompt appears over the main menu. button_no hides it again.
    /// </summary>
    public void exit_button()
    {
        exit_screen.SetActive(true);
    }//exit_button end
    public void button_yes()
    {
        // Has no effect in the editor.
        Application.Quit();
    }//button_yes end
    public void button_no()
    {
        main_menu_screen.SetActive(true);
        exit_screen.SetActive(false);
    }//button no end
}//class end
