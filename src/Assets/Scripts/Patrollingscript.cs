    using UnityEngine;

/// <summary>
/// Moves a CharacterController toward waypoints with a turn toward each one and an optional pause
/// at each.
/// </summary>
public class Patrollingscript : MonoBehaviour {
    public Transform[] waypoint;
    public float patrolSpeed = 3.0f;
    public bool loop = true;
    public float dampingLook = 6.0f;
    public float pauseDuration = 0.0f;
    private float curTime;
    private int currentWaypoint;
    private CharacterController character;
    private Animator anim;
   
    // Use this for initialization
    void Start () {
        anim = this.GetComponent<Animator>();
        character = this.GetComponent<CharacterController>();
    }//Start end
    
    // Update is called once per frame
    void Update () {
        // Only waypoint[0] and waypoint[1] are visited whatever the array length, so it needs at
        // least two entries. With loop false the enemy stops after the second.
        if (currentWaypoint < 2)
        {
            patrol();
        }// if end
        else if (loop)
        {
            currentWaypoint = 0;
        }//else if
    }//Update end

    void patrol()
    {
        anim.SetFloat("ShootStraight", 0f, 0f, Time.deltaTime);
        anim.SetFloat("Runforward", 0.2f, 0.2f, Time.deltaTime);
        Vector3 dest = waypoint[currentWaypoint].position;
        // Height difference is ignored, so arrival is judged on the horizontal plane.
        dest.y = transform.position.y;
        Vector3 dir = dest - transform.position;

        if (dir.magnitude < 0.5f)
        {
            // 0 marks "not yet waiting"; the arrival time is stored on the first frame within 0.5
            // units.
            if (curTime == 0)
            {
                curTime = Time.time;
            }// if curtime end
            GetComponent<Animation>().Play("idle");
            GetComponent<Animation>().Play("idle", PlayMode.StopAll); 
            // With pauseDuration 0 the next waypoint is taken on the arrival frame.
            if (Time.time - curTime >= pauseDuration)
            {
                currentWaypoint++;
                curTime = 0f;
            }//if time and curtime end
        }// if magniture end
        else
        {
            Quaternion rot = Quaternion.LookRotation(dest - transform.position);
            // Turns a fraction of the remaining angle each frame. For example, 6 × 1/60 s ≈ 0.1
            // per frame at 60 fps.
            transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * dampingLook);
            character.Move(dir.normalized * patrolSpeed * Time.deltaTime);
        }//else end
    }//patrol end
}//class end
