/*
 * Lets either player act on a target object while standing in this lever's trigger. Trigger enter
 * and exit, matched by object name, set a flag per player and tell that player the lever is its
 * active object; Update then checks for that player's interact button press. A press plays the
 * animation and sounds and then acts by the target's tag. A Door toggles between two layouts, a
 * Rock is turned into a physics body once, and a Box gets a new object spawned above it on every
 * press.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(AudioManager))]
public class Lever : MonoBehaviour
{
    public GameObject targetOfLever;
    public GameObject extraTargetOfLever;
    public GameObject spawntargetOfLever;
    public AudioClip LeverUseSound;

    public AudioClip targetOriginalSound;
    public AudioClip targetAlternativeSound;
    public AudioSource Audio;

    AudioManager audiomanager;

    public bool pressState;


    Rigidbody2D targetRigidBody;
    BoxCollider2D targetBoxCollider2D;
    SpriteRenderer targetRenderer;

    public Sprite targetOrignalSprite;
    public Sprite targetAlternativeSprite;

    public Sprite leverSpriteLeft;
    public Sprite leverSpriteRight;

    public int UnMovableMass;
    public int MovableMass;

    public Vector2 position;
    Vector2 colliderOffset;

    public GameObject PlayerSmall;
    public GameObject PlayerBig;

    public bool collisionBigIsTrue;
    public bool collisionSmallIsTrue;

    public float animationIDLE;
    public float animationACTIVATE;

    public Animator animator;
    void Start()
    {
        // Cached once, so Box spawns always use the target's starting position even if it later
        // moves.
        position = targetOfLever.transform.position;
        targetBoxCollider2D = targetOfLever.GetComponent<BoxCollider2D>();
        targetRenderer = targetOfLever.GetComponent<SpriteRenderer>();
        audiomanager = GetComponent<AudioManager>();
        // The original offset is kept so the second door press restores it exactly.
        colliderOffset = targetBoxCollider2D.offset;
    }

    void Animaattori(float animationvalue)
    {
        animator.SetFloat("AnimationSwitchValue", animationvalue);
    }




    private void Update()
    {

        // Only a Down event counts, and it is read once per frame. Standing in the trigger alone
        // does nothing.
        if ((collisionBigIsTrue && Input.GetButtonDown("InteractMindy")) || (collisionSmallIsTrue && Input.GetButtonDown("InteractToby")))
        {
            Animaattori(animationACTIVATE);
            Debug.Log("painoi");
            // All sounds go through this object's AudioManager, whose cooldown covers every
            // PlaySoundEffect call made here; a call within 0.5 s of a played sound is skipped.
            audiomanager.PlaySoundEffect(Audio, LeverUseSound, 1f, 0.5f);
            if (targetOfLever.tag == "Door")
            {
                Debug.Log("target oli door");



                // For a Door, false means the original layout; each press flips it.
                if (pressState == false)
                {
                    Debug.Log("press == false");

                    audiomanager.PlaySoundEffect(Audio, targetOriginalSound, 1f, 0.5f);


                    //Add offset

                    targetBoxCollider2D.offset = new Vector2(colliderOffset.x, colliderOffset.y + 25f);
                    // The collider offset and extraTargetOfLever both go up 25 units; the other
                    // branch moves them back by the same amount, so alternate presses return both
                    // to where they started.
                    extraTargetOfLever.transform.position = new Vector2(extraTargetOfLever.transform.position.x, extraTargetOfLever.transform.position.y + 25);

                    //background change
                    targetRenderer.sprite = targetAlternativeSprite;

                    pressState = true;
                    Debug.Log("asetettiin pressiin true");
                }
                else
                {


                    audiomanager.PlaySoundEffect(Audio, targetAlternativeSound, 1f, 0.5f);

                    Debug.Log("mentiin vahingossa toiseen");
                    //reset offset

                    targetBoxCollider2D.offset = colliderOffset;
                    extraTargetOfLever.transform.position = new Vector2(extraTargetOfLever.transform.position.x, extraTargetOfLever.transform.position.y - 25);


                    //background change
                    targetRenderer.sprite = targetOrignalSprite;

                    pressState = false;

                }


            }
            // This is a separate if, but a tag holds one value, so at most one of the Door, Rock
            // and Box branches acts.
            if (targetOfLever.tag == "Rock")
            {
                if (pressState == false)
                {

                    // Runs only once: pressState then stays true, so later presses on a Rock only
                    // play the animation and sounds.
                    targetOfLever.AddComponent<Rigidbody2D>();

                    targetRigidBody = targetOfLever.GetComponent<Rigidbody2D>();

                    //Add fixed mass to rock
                    targetRigidBody.mass = UnMovableMass;

                    //Set freezing x-axis and rotation
                    targetRigidBody.constraints = RigidbodyConstraints2D.FreezePositionX;
                    // With X and rotation frozen, the new body can move only vertically.
                    targetRigidBody.freezeRotation = true;

                    pressState = true;
                }
            }
            else if (targetOfLever.tag == "Box")
            {
                // Spawns a new copy on every press, 5 units above the cached start position.
                Instantiate(spawntargetOfLever, new Vector2(position.x, position.y + 5), Quaternion.identity);
            }
        }
        else
        {
            // Any frame without a press sets the animator back to idle.
            Animaattori(animationIDLE);
        }
    }



    private void OnTriggerEnter2D(Collider2D col)
    {
        // Matched by GameObject name, so the players must be named exactly PlayerBig and
        // PlayerSmall.
        if (col.name == "PlayerBig")
        {
            collisionBigIsTrue = true;
            // Marks this lever as the player's active object; trigger exit clears it by passing an
            // empty string.
            PlayerBig.GetComponent<PlayerBig>().ActiveObject("Lever");
        }
        if (col.name == "PlayerSmall")
        {
            collisionSmallIsTrue = true;
            PlayerSmall.GetComponent<PlayerSmall>().ActiveObject("Lever");
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.name == "PlayerBig")
        {
            collisionBigIsTrue = false;
            PlayerBig.GetComponent<PlayerBig>().ActiveObject(string.Empty);
        }
        if (col.name == "PlayerSmall")
        {
            collisionSmallIsTrue = false;
            PlayerSmall.GetComponent<PlayerSmall>().ActiveObject(string.Empty);
        }
    }
}
