    using UnityEngine;

/// <summary>
/// Like die_enemy_on_explosion, but the ragdoll spawns at the prefab's own position and rotation.
/// </summary>
public class die_enemy_on_explosion1 : MonoBehaviour {

	public GameObject ragdoll;
	public GameObject enemy1;
	public GameObject particles;
	// Use this for initialization
	void Start () {
		
	}//start end
	
	// Update is called once per frame
	void Update () {

		if(particles.activeInHierarchy){

			// Runs every frame the particles stay active.
			Instantiate(ragdoll);
			Destroy(enemy1,0f);
		}//if enter
	}//Update end
}//class end
