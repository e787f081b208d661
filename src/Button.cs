/*
 * Implements a switch either player can press while standing in its trigger. If the target is
 * tagged "Rock", the first press adds a Rigidbody2D with mass UnMovableMass, frozen x position and
 * rotation, and pressState keeps this from happening again. If the target is tagged "Box", each
 * press spawns spawnTargetOfButton above the target's starting point.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class Button : MonoBehaviour {
    
    public GameObject targetOfButton;
    public GameObject spawnTargetOfButton;
    public bool pressState;

    private Rigidbody2D targetRigidBody;
    public int UnMovableMass, MovableMass;

    public Vector2 position;

    public GameObject PlayerSmall;
    public GameObject PlayerBig;
    public bool collisionBigIsTrue, collisionSmallIsTrue;
    // Use this for initialization
    void Start () {
        // Sampled once, so spawns go above where the target started, not where it is now.
        position = targetOfButton.transform.position;
    }

	
	// Update is called once per frame, so each press is read once
	void Update () {

        // GetButtonDown is true only on the frame the button goes down, so holding it counts as
        // one press.
        if ((collisionBigIsTrue && Input.GetButtonDown("InteractMindy")) || 
            (collisionSmallIsTrue && Input.GetButtonDown("InteractToby")))
        {
            if(targetOfButton.tag == "Rock")
            {
                if (!pressState)
                {
                    //adds rigidbody2D to the rock (so it can't be rolled so easilly anymore)
                    targetOfButton.AddComponent<Rigidbody2D>();
                    // Fetched right after adding it, to configure the new body.
                    targetRigidBody = targetOfButton.GetComponent<Rigidbody2D>();
                    targetRigidBody.mass = UnMovableMass;
                    targetRigidBody.constraints = RigidbodyConstraints2D.FreezePositionX;
                    targetRigidBody.freezeRotation = true;
                    pressState = true;
                }

            } else if(targetOfButton.tag == "Box")
            {
                // For example, a target that started at (3, 1) spawns the new object at (3, 6).
                Instantiate(spawnTargetOfButton, new Vector2(position.x, position.y + 5), Quaternion.identity);
            }
        }
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.name == "PlayerBig")
        {
            collisionBigIsTrue = true;
        }
        if (col.name == "PlayerSmall")
        {
            collisionSmallIsTrue = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.name == "PlayerBig")
        {
            collisionBigIsTrue = false;
        }
        if (col.name == "PlayerSmall")
        {
            collisionSmallIsTrue = false;
        }
    }
}
