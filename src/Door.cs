/*
 * Shifts a wall up 40 units once, on the first physics step after an object named PlayerBig or
 * PlayerSmall enters this trigger; the trigger callback sets flags, and FixedUpdate acts on them.
 */
using UnityEngine;


public class Door : MonoBehaviour {
    public bool Active = true;
    public bool Open;
    public Sprite SpriteDoorClosed;
    public Sprite SpriteDoorOpen;
    public GameObject ShadeableWall;

    public bool collisionSmallIsTrue;
    public bool collisionBigIsTrue;

    private Sprite kuva;
    private bool playerTroughHole;


    // Use this for initialization
    void Start () {
		
	}

    private void FixedUpdate()
    {
       Reveal();
    }

    private void Reveal() {
        if ((collisionBigIsTrue || collisionSmallIsTrue) && playerTroughHole==false)  {
            
            // Only y changes, so a wall at y 5 moves to 45.
            ShadeableWall.transform.position = new Vector3(ShadeableWall.transform.position.x, ShadeableWall.transform.position.y + 40f, ShadeableWall.transform.position.z);
            // Latches so the wall moves only once; nothing shown resets it.
            playerTroughHole = true;
        }  
    }

    private void OnTriggerEnter2D(Collider2D col)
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
}
