    using UnityEngine;

public class explosive_barrel : MonoBehaviour {

	public GameObject particlesystem;
	// Use this for initialization
	void Start () {
		particlesystem.SetActive(false);
	}//start end
	
	// Update is called once per frame
	void Update () {
	
	}//Update end
    

	void OnCollisionEnter(Collision other)
	{
		// Only a clone of the bullet template sets the barrel off; other colliders are ignored.
		if(other.gameObject.name == "AS_Bullet(Clone)")
		{
			particlesystem.SetActive(true);
			Debug.Log("Gun shot");
		}//if end
	

	}//onCollionEnter end

}//class end
