using UnityEngine;

[RequireComponent(typeof(AssetController))]
[RequireComponent(typeof(AudioManager))]
public class Box : MonoBehaviour {
    //non private varibles
    public int health;
    public bool TobyCollision;
    public bool MindyCollision;
    public bool NoMovement;
    public bool mindyIsMoving;
    public bool boxIsOnGround;
    public bool colleft, colright, colbelow, colabove;

    //audioclips
    public AudioClip boxbreakssound;
    public AudioClip boxmovingsound;
    public AudioClip boxishitsound;
    public AudioSource Audio;
    AudioManager audiomanager;

    //references
    public BoxCollider2D hitbox;
    public BoxCollider2D triggerbox;

    public GameObject boxprefab;
    public GameObject boxoriginal;
    public bool needsToBeReplaced;


    //all private varibles
    private Vector2 spawnposition;
    private Vector2 movingvector;
    private Vector2 lastframeposition;
    public Vector2 input;
    public Vector3 velocity;
    public float movespeed;

    //used for comparing the time it took between last hit and the hit right now. So if user pushes action-
    // button continuesly, the box wont accidentily get destroyed by accident
    float hittimerunner, hittime;
    private float hitgoaltimer = 0.5f;
    float hittimerunner2, hittime2;
    private float hitgoaltimer2 = 0.5f;
    AssetController controller;
    public float gravity;
    // Use this for initialization
    void Start () {
        health = 2;
        needsToBeReplaced = true;
        boxIsOnGround = false;
        // Keeps the solid hitbox and the trigger box from colliding with each other.
        Physics2D.IgnoreCollision(hitbox, triggerbox);
        controller = GetComponent<AssetController>();
        // The respawn point is read from boxoriginal at start, not from this box's own position.
        spawnposition = boxoriginal.transform.position;
        lastframeposition = transform.position;
        movingvector = transform.position;
        audiomanager = GetComponent<AudioManager>();
    }


    void LateUpdate () {
       

        // Reads the contacts left by the previous Move calls before this frame's moves overwrite
        // them.
        CollisionDetector(controller.collisions.colliderAbove, 
            controller.collisions.colliderBelow,
            controller.collisions.colliderLeft,
            controller.collisions.colliderRight);



        movingvector = transform.position;
        if ((movingvector.x != lastframeposition.x) && boxIsOnGround) {//if theres movent on the x axis play the moving sound
            audiomanager.PlaySoundEffect(Audio, boxmovingsound, 1f, 1f);
        }

        // Overwritten again after the health check, so only the full assignment below matters for
        // the next frame.
        lastframeposition.x = movingvector.x;


        if (Input.GetButton("HorizontalMindy") || (Mathf.Abs(Input.GetAxis("HorizontalMindy")) > 0.1f)){
            mindyIsMoving = true;
        }
        else
        {
            mindyIsMoving = false;
        }

        //if TobyCollision and (B) or (Y) is pressed, the box is hit two times, and the box it destroyed
        if (TobyCollision)
        {
            if (Input.GetButtonDown("ActionToby") || (Input.GetAxis("ActionToby") > 0.2f))
            {
                hittimerunner2 = Time.time;
                // A new hit counts only if more than 0.5 s have passed since the last counted one.
                // The sound plays even when the hit is ignored.
                if ((hittimerunner2 - hittime2) > hitgoaltimer2)
                {
                    hittime2 = hittimerunner2;
                    health--;
                }
                audiomanager.PlaySoundEffect(Audio, boxishitsound, 1f, 0.5f);
            }
        }
        

        // Stays true during the 0.3 s destroy delay, so the break sound is requested every frame
        // until the object is gone.
        if (health <= 0)
        {
            audiomanager.PlaySoundEffect(Audio, boxbreakssound, 1f, 0.5f);
            // The flag makes sure a box spawns only one replacement, even though this block runs
            // every frame until the destroy.
            if (needsToBeReplaced) {//this thing happens once
                needsToBeReplaced = false;
                Instantiate(boxprefab, new Vector2(spawnposition.x, spawnposition.y), Quaternion.identity);
            }
            Destroy(this.gameObject, 0.3f);
        }

        //save the positon of this frame.
        lastframeposition = transform.position;
        

        //---HORIZONTAL MOVEMENT RESTRICTIONS

        if (NoMovement)//if no movement is determined(in method), the box wont move
        {
            // A rock beside the box freezes horizontal movement, whatever a player is doing.
            Debug.Log(controller.collisions.colliderRight);
            input = Vector2.zero;
            velocity.x = 0;
            controller.Move(velocity * Time.deltaTime, input);
            controller.collisions.ResetObjects();
        }
        else//else check collisions left side or right - or - no collisions
        { //if mindy is moving and dragging the box, we dont want it to be able to move when she stops
            if (colleft)
            {
                // The small player alone can't push. Only contact with the big player moves the
                // box.
                if (TobyCollision && !MindyCollision)
                {
                    Debug.Log("osui tobyyn vasemmalla");
                    input = Vector2.zero;
                    velocity.x = 0;
                    controller.Move(velocity * Time.deltaTime, input);
                    controller.collisions.ResetObjects();
                }
                else if (MindyCollision)
                {
                    Debug.Log("pushing from left");
                    // A contact on the left side pushes the box right at movespeed. A contact on
                    // the right side pushes it left.
                    input.x = 1;
                    velocity.x = movespeed;
                    controller.Move(velocity * Time.deltaTime, input);
                    controller.collisions.ResetObjects();
                }

            }
            else if (colright)
            {
                if (TobyCollision && !MindyCollision)
                {
                    Debug.Log("osui tobyyn oikealla");
                    input = Vector2.zero;
                    velocity.x = 0;
                    controller.Move(velocity * Time.deltaTime, input);
                    controller.collisions.ResetObjects();
                }
                else if (MindyCollision)
                {
                    input.x = -1 ;
                    velocity.x = -movespeed;
                    controller.Move(velocity * Time.deltaTime, input);
                    controller.collisions.ResetObjects();
                }
            }
            else if (!MindyCollision || !TobyCollision)
            {
                Debug.Log("no collisions");
                input = Vector2.zero;
                velocity.x = 0;
                controller.Move(velocity * Time.deltaTime, input);
                controller.collisions.ResetObjects();
            }

            //---VERTICAL MOVEMEMENT--- (gravity etc.)
            
            if (controller.collisions.above || controller.collisions.below)//if boxii is on top of a platform or floor, no vertical movement
            {
                // Vertical speed is reset on a floor or a ceiling contact, then gravity is added
                // again for this frame.
                velocity.y = 0;
            }
            velocity.y += gravity * Time.deltaTime;
            // Second Move this frame: horizontal moves earlier ran with the old velocity.y, and
            // this one applies the updated y.
            controller.Move(velocity * Time.deltaTime, input);
        }
}

    /// <summary>
    /// Turns the controller's collider references into side flags and into flags for which player,
    /// or a rock, is touching. The flags are only cleared when both sides of an axis are empty.
    /// </summary>
    void CollisionDetector(GameObject colliderAbove,
        GameObject colliderBelow,
        GameObject colliderLeft,
        GameObject colliderRight) //to make sure nothing collides simultaneously
    {
        Debug.Log("A"+colliderAbove+"B"+colliderBelow+"L"+colliderLeft+"R"+colliderRight);
        if (colliderAbove != null || colliderBelow != null ) {
            if (colliderAbove)
            {colabove = true;
                // Players are told apart by exact GameObject name, so renamed instances are not
                // detected.
                if(colliderAbove.name == "PlayerSmall"){
                    TobyCollision = true;
                }//end Toby
                if (colliderAbove.name == "PlayerBig"){
                    MindyCollision = true;
                }//end Mindy
            }//end colliderAbove
            if (colliderBelow)
            {colbelow = true;
                if(colliderBelow.name == "PlayerSmall") {
                    TobyCollision = true;
                }//end Toby
                if (colliderBelow.name == "PlayerBig"){
                    MindyCollision = true;
                }//end Mindy
            }//end colliderBelow
        }
        else
        {
            // Also clears the player and rock flags set by the left/right check, so the two axes
            // can reset each other.
            TobyCollision = NoMovement = MindyCollision = false;
            colbelow = colabove = false;

        }
        if (colliderLeft != null || colliderRight != null)
        {

            if (colliderRight)
            {colright = true;
                if(colliderRight.name == "PlayerSmall"){
                    TobyCollision = true;
                }//end Toby
                if (colliderRight.name == "PlayerBig"){
                    MindyCollision = true;
                }//end Mindy
                if (colliderRight.tag == "Rock")
                {
                    NoMovement = true;
                    
                }
            }//end colliderRight
            if (colliderLeft)
            {colleft = true;
                if (colliderLeft.name == "PlayerSmall") {
                    TobyCollision = true;
                }//end Toby
                if (colliderLeft.name == "PlayerBig"){
                    MindyCollision = true;
                }//end Mindy
                if (colliderLeft.tag == "Rock")
                {
                    NoMovement = true;
                }
            }//end colliderLeft
        }
        else
        {
            TobyCollision = NoMovement = MindyCollision = false;
            colleft = colright = false;
        }

    }


}
