using UnityEngine;

[RequireComponent(typeof(AudioManager))]
public class BoxAlternative : MonoBehaviour {
    //non private varibles

    public int health;
    public bool TobyCollision;
    public bool MindyCollision;
    public bool TriggerBig;
    public bool TriggerSmall;
    public bool NoMovement;
    public bool mindyIsMoving;
    public bool boxIsOnGround;
    public bool colleft, colright, colbelow, colabove;

    //audiisound stuffffz
    public AudioClip boxbreakssound;
    public AudioClip boxmovingsound;
    public AudioClip boxishitsound;
    public AudioSource Audio;
    AudioManager audiomanager;

    //references
    public BoxCollider2D hitbox;
    public BoxCollider2D triggerbox;
    



    //prefab that is instantiated when the box breaks
    public GameObject boxprefab;
    public GameObject boxoriginal;
    public bool needsToBeReplaced;


    //all of these private varibles are a mess
    private Vector2 spawnposition;
    private Vector2 movingvector;
    private Vector2 lastframeposition;
    public Vector2 input;
    public Vector3 velocity;
    public float movespeed;

    //used for comparing the time it took between last hit and the hit right now. So if user pushes action-
    // button continuesly, the box wont accidentily get destroyed by accident
    float hittimerunner, hittime;
    private float hitgoaltimer = 0.5f ;
    float hittimerunner2, hittime2;
    private float hitgoaltimer2 = 0.5f;

    Rigidbody2D rb;
    // Use this for initialization
    void Start () {
        health = 2;
        needsToBeReplaced = true;
        boxIsOnGround = false;
        rb = GetComponent<Rigidbody2D>();
        Physics2D.IgnoreCollision(hitbox, triggerbox);
        spawnposition = boxoriginal.transform.position;
        lastframeposition = transform.position;
        movingvector = transform.position;
        audiomanager = GetComponent<AudioManager>();
    }


    void LateUpdate () {

        movingvector = transform.position;
        if ((movingvector.x != lastframeposition.x) && boxIsOnGround) {//if theres movent on the x axis play the moving sound
            audiomanager.PlaySoundEffect(Audio, boxmovingsound, 1f, 1f);
        }

        lastframeposition.x = movingvector.x;


        if (Input.GetButton("HorizontalMindy") || (Mathf.Abs(Input.GetAxis("HorizontalMindy")) > 0.1f)){
            mindyIsMoving = true;
        }
        else
        {
            mindyIsMoving = false;
        }

        //if TriggerSmall and (B) or (Y) is pressed, the box is hit two times, and the box it destroyed
        if (TriggerSmall)
        {
            if (Input.GetButtonDown("ActionToby") || (Input.GetAxis("ActionToby")>0.2f))
            {
                hittimerunner2 = Time.time;
                // Same 0.5 s debounce as in Box. The hit sound still plays for ignored presses.
                if ((hittimerunner2 - hittime2) > hitgoaltimer2)
                {
                    hittime2 = hittimerunner2;
                    health--;
                }
                audiomanager.PlaySoundEffect(Audio, boxishitsound, 1f, 0.5f);
            }
        }
        

        if (health <= 0)
        {
            audiomanager.PlaySoundEffect(Audio, boxbreakssound, 1f, 0.5f);
            // Only one replacement is spawned, although this block repeats every frame during the
            // 0.3 s destroy delay.
            if (needsToBeReplaced) {//this thing happens once
                needsToBeReplaced = false;
                // The replacement spawns at boxoriginal's start position, not where this box
                // broke.
                Instantiate(boxprefab, new Vector2(spawnposition.x, spawnposition.y), Quaternion.identity);
            }
            Destroy(this.gameObject, 0.3f);
        }

        //save the positon of this frame.
        lastframeposition = transform.position;

    }

    /// <summary>
    /// Tracks physical contact with each player by exact object name. The flags are not used by
    /// this component's own update.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "PlayerSmall")
        {
            TobyCollision = true;
        }
        if (col.gameObject.name == "PlayerBig")
        {
            MindyCollision = true;
        }

    }

    void OnCollisionExit2D(Collision2D col)
    {
        if (col.gameObject.name == "PlayerSmall")
        {
            TobyCollision = false;
        }
        if (col.gameObject.name == "PlayerBig")
        {
            MindyCollision = false;
        }
    }

    void OnTriggerEnter2D(Collider2D col) //alternative for triggers
    {
        if (col.name == "PlayerBig")
        {
            TriggerBig = true;
        }
        if (col.name == "PlayerSmall")
        {
            TriggerSmall = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.name == "PlayerBig")
        {
            TriggerBig = false;
        }
        if (col.name == "PlayerSmall")
        {
            TriggerSmall = false;
        }
    }
}
