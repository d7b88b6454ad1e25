    using UnityEngine;

/// <summary>
/// Swaps enemy1 for a ragdoll once the explosion particles become active.
/// </summary>
public class die_enemy_on_explosion : MonoBehaviour {
    public GameObject ragdoll;
    public GameObject enemy1;
	public GameObject particles;
	// Use this for initialization
	void Start () {
		
	}//start
	
	// Update is called once per frame
	void Update () {

		if(particles.activeInHierarchy){
            
            // The ragdoll copy takes this object's position and rotation and gets the "(Clone)"
            // name that activate_enemies looks for.
            Instantiate(ragdoll,transform.position,transform.rotation);
			Destroy(enemy1,0f);
		}
	}//Update end
}//class end
