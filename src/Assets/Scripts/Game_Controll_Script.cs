    using UnityEngine;
    using UnityEngine.SceneManagement;

/// <summary>
/// Pause toggle drawn as an on-screen button, plus a static player health reset per scene.
/// </summary>
public class Game_Controll_Script : MonoBehaviour {
    public static float player_health;
    private bool pause_bool;
    // Use this for initialization
    void Start () {
        pause_bool = false;
        player_health = 100;
    }//Start end
	
	// Update is called once per frame
	void Update () {
	
	}//update end
    
    void OnGUI()
    {
        // OnGUI still runs at timeScale 0, so the same button can unpause.
        if (GUI.Button(new Rect(100, 100, 80, 20), "PAUSE"))
        {
            pause_bool = !pause_bool;
            Time.timeScale = pause_bool ? 0 : 1;
        }

    }//OnGUI end


    
}//class end
