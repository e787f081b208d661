/*
 * A pushable stone that stays frozen on the ground unless PlayerBig is in its trigger and giving
 * horizontal input, and that moves freely when not grounded. Collision enter and exit with objects
 * tagged Floor, Rock, stone or Stone set the grounded flag. Trigger enter and exit, matched by
 * name, track which player is in reach. Each physics step it plays the moving sound if its x
 * changed while grounded, reads both players' horizontal input, and then sets the rigidbody
 * constraints.
 */
using UnityEngine;

[RequireComponent(typeof(AudioManager))]
public class Stone : MonoBehaviour
{
    public bool collisionBigIsTrue;
    public bool collisionSmallIsTrue;
    public bool TriggerSmallIsTrue;
    public bool TriggerBigIsTrue;
    public bool mindyIsMoving;
    public bool TobyIsMoving;
    public bool stoneIsOnGround;
    public bool IsTurned;

    public AudioSource Audio;
    AudioManager audiomanager;
    public AudioClip stonemovingsound;

    Rigidbody2D ownRigidBody;
    Vector2 movingvector;
    Vector2 lastframeposition;
    // Use this for initialization
    void Start()
    {
        IsTurned = false;
        stoneIsOnGround = false;
        collisionBigIsTrue = false;
        collisionSmallIsTrue = false;
        movingvector = transform.position;
        lastframeposition = transform.position;
        ownRigidBody = GetComponent<Rigidbody2D>();
        audiomanager = GetComponent<AudioManager>();
    }
    // Update is called once per frame
    void FixedUpdate()
    {
        movingvector = transform.position;
        // Compares with x from the previous step, so any horizontal change while grounded requests
        // the moving sound, and AudioManager's cooldown limits how often it plays.
        if (movingvector.x != lastframeposition.x && stoneIsOnGround)
        {
            audiomanager.PlaySoundEffect(Audio, stonemovingsound, 1f, 0.5f);
        }
        lastframeposition.x = movingvector.x;


        // An axis value either way counts here, so a stick pushed left moves the stone too.
        if (Input.GetButton("HorizontalMindy") || Mathf.Abs(Input.GetAxis("HorizontalMindy")) > 0.1f)
        {
            mindyIsMoving = true;
        }
        else
        {
            mindyIsMoving = false;
        }
        // Only mindyIsMoving and TriggerBigIsTrue feed the constraint choice below.
        if (Input.GetButton("HorizontalToby")|| Mathf.Abs(Input.GetAxis("HorizontalToby")) > 0.1f)
        {
            TobyIsMoving = true;
        }
        else
        {
            TobyIsMoving = false;

        }
        if (stoneIsOnGround == true)
        {
            if (TriggerBigIsTrue == true && mindyIsMoving == true)
            {
                // The stone is unfrozen only while PlayerBig is in reach and giving input; on any
                // other grounded step FreezeAll holds it, so it stops as soon as the input stops.
                ownRigidBody.constraints = RigidbodyConstraints2D.None;
                ownRigidBody.freezeRotation = false;
            }
            else
                ownRigidBody.constraints = RigidbodyConstraints2D.FreezeAll;
        }
        else
        {
            // Off the ground the stone is always free, so it can fall and rotate until a
            // ground-tagged contact sets the flag again.
            ownRigidBody.constraints = RigidbodyConstraints2D.None;
            ownRigidBody.freezeRotation = false;
        }
    }
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "PlayerBig")
        {
            collisionBigIsTrue = true;

        }
        if (col.gameObject.name == "PlayerSmall")
        {
            collisionSmallIsTrue = true;
        }
        // Four tags count as ground, so the stone can rest on floors, rocks and other stones.
        if (col.gameObject.tag == "Floor" || col.gameObject.tag == "Rock" || col.gameObject.tag == "stone" || col.gameObject.tag == "Stone")
        {
            stoneIsOnGround = true;
        }
    }
    private void OnCollisionExit2D(Collision2D col)
    {
        if (col.gameObject.name == "PlayerBig")
        {
            collisionBigIsTrue = false;

        }
        if (col.gameObject.name == "PlayerSmall")
        {
            collisionSmallIsTrue = false;
        }
        if (col.gameObject.tag == "Floor" || col.gameObject.tag == "Rock" || col.gameObject.tag == "stone" || col.gameObject.tag == "Stone")
        {
            stoneIsOnGround = false;
        }
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.name == "PlayerBig")
        {
            TriggerBigIsTrue = true;
        }
        if (col.name == "PlayerSmall")
        {
            TriggerSmallIsTrue = true;
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.name == "PlayerBig")
        {
            TriggerBigIsTrue = false;
        }
        if (col.name == "PlayerSmall")
        {
            TriggerSmallIsTrue = false;
        }
    }
}
