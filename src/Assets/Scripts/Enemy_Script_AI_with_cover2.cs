    /*
     * Drives an enemy that turns toward the player and shoots at them with raycasts, switching
     * between crouching and standing-shooting animations on a fixed timetable. Each frame, Update
     * advances the num clock, picks the pose and hides the muzzle flash. Within 500 units it then
     * faces the player and calls Rayshoot. A ray that reaches a collider tagged Player deals
     * attackDamage through player_health and starts delay, which sets the flag OnGUI reads to draw
     * the full-screen blood texture for 0.1 seconds. flashfunction, repeated every 2 seconds,
     * shows the flash until the next Update hides it.
     */
    using UnityEngine;
    using System.Collections;

public class Enemy_Script_AI_with_cover2 : MonoBehaviour {
    private Transform player;
    public Transform enemy;
	public float enemyactivationdistance = 50.0f;
	/// <summary>
	/// Static, so one value is shared by every instance of this class; Update copies it into
	/// Enemy_Health each frame.
	/// </summary>
	public static float enemy_health = 3.0f;
	public float Enemy_Health;
	public float force = 1000.0f; 
	public float counter;
	private float counter1;
	public float attackDamage = 10.0f;
    private float distance;
    public static int width;
    public static int height;
    public RaycastHit hit;
    public AudioClip gunShot;
    public GameObject Enemy;
	public GameObject MuzzleFlash;
	public Texture Screen_Blood_Texture;
	public bool blood_effect_bool;
    public float num;
    public bool checker;
    private Animator anim;
    private player_health playerHealth;
    public GameObject player1;
	
    // Use this for initialization
    void Start () {
		playerHealth = player1.GetComponent<player_health>();
        anim = this.GetComponent<Animator>();
        anim.SetFloat("Runforward", 0.0f, 0.0f, Time.deltaTime);
        anim.SetFloat("ShootStraight", 0.2f, 0.2f, Time.deltaTime);
        blood_effect_bool = false;
        Enemy_Health = enemy_health;
        // FindGameObjectWithTag returns null when nothing is tagged Player, and reading transform
        // from null then throws, so such an object must exist when Start runs.
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }//Start end
	
	// Update is called once per frame
	void Update () {
        num = num + Time.deltaTime;
        // num counts seconds since this component started updating and is never reset, so past 100
        // seconds no window matches and the enemy stays standing and shooting. Example: num = 7
        // lies in (5, 10] and the enemy crouches; num = 12 lies in no window and it stands.
        if ((num > 5 && num <= 10) || (num > 15 && num <= 20) || (num > 25 && num <= 30) || (num > 70 && num <= 80) || (num > 90 && num <= 100))
        {
            checker = true;
            anim.SetFloat("ShootStraight", 0, 0, Time.deltaTime);
            anim.SetFloat("sittingdown", 0.2f, 0.2f, Time.deltaTime);
            Debug.Log("sitting");
        }
        else
        {
            anim.SetFloat("sittingdown", 0, 0, Time.deltaTime);
            anim.SetFloat("ShootStraight", 0.2f, 0.2f, Time.deltaTime);
            Debug.Log("wapis");
            checker = false;
        }

        MuzzleFlash.SetActive(false);
        if (!IsInvoking("flashfunction")) InvokeRepeating("flashfunction", 0.5f, 2f);
        Enemy_Health = enemy_health;
        distance = Vector3.Distance(player.transform.position, enemy.transform.position);
		if(distance<500){
			transform.LookAt(player);
				Rayshoot();
			}//if end
	
	}//Update end
    
     void OnGUI()
    {
        if (blood_effect_bool == true)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Screen_Blood_Texture);
        }//if end
    }//OnGUI end

   
    IEnumerator delay()
    {
        blood_effect_bool = true;
        yield return new WaitForSeconds(0.1f);
        blood_effect_bool = false;
        yield return new WaitForSeconds(0.1f);
    }

    void flashfunction()
    {
        MuzzleFlash.SetActive(true);

    }

    void Rayshoot()
    {
		Vector3 direction = player.transform.position - transform.position;
		Debug.DrawRay(this.transform.position,direction,Color.red);

        if (Physics.Raycast(this.transform.position, direction, out hit, Mathf.Infinity)) //player physics
        {
            if (hit.collider.tag == "Player")
            {
				playerHealth.TakeDamage(attackDamage);
                StartCoroutine(delay());
            }//if end
        }//Physics rayscast if enemy
    }//Rayshoot end
}//class end
