    using UnityEngine;

/// <summary>
/// Brings enemies in one after another as the previous one's ragdoll appears in the scene.
/// </summary>
public class activate_enemies : MonoBehaviour {
    public GameObject enemy1;
    public GameObject enemy2;
    public GameObject enemy3;
	public GameObject enemy4;
	public GameObject enemy5;
	public GameObject disableobject;
	// Use this for initialization
	void Start () {
        enemy1.SetActive(true);
        enemy2.SetActive(false);
        enemy3.SetActive(false);
		enemy4.SetActive(false);
		enemy5.SetActive(false);
		disableobject.SetActive(false);
	}//start end
	
	// Update is called once per frame
	void Update () {
        // Instantiate names a copy after its prefab plus "(Clone)". GameObject.Find sees only
        // active objects.
        if (GameObject.Find("HumanRagdoll_enemy1(Clone)"))
        {
            enemy2.SetActive(true);
        }//if object is there

        if (GameObject.Find("HumanRagdoll_enemy2(Clone)"))
        {
            enemy3.SetActive(true);
        }//if object is there

        if (GameObject.Find("HumanRagdoll_enemy3(Clone)"))
        {
            enemy4.SetActive(true);
			enemy5.SetActive(true);
        }//if object is there

		// Checked every frame, so another 7 s Invoke is queued each frame. The first fires 7 s
		// after either ragdoll appears.
		if(GameObject.Find("HumanRagdoll_enemy4(Clone)") ||GameObject.Find("HumanRagdoll_enemy5(Clone)")){
			Invoke("delay",7f);
		}//if end
    }//Update end
	void delay(){
		
		disableobject.SetActive(true);
	}//delay end
}//class end
