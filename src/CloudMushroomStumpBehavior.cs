/*
 * Lets the small player chop a stump: each ActionToby press inside the trigger costs one
 * healthpoint. At zero, the cap is moved to capSpawn, turned 270 degrees about z and enabled to
 * spawn clouds.
 */
using UnityEngine;

public class CloudMushroomStumpBehavior : MonoBehaviour {
    public GameObject cap;
    public GameObject capSpawn;
    bool isCooldown;
    public float cooldownTime;
    bool isTobyInside = false;
    bool isDestroy = false;

    public int healthpoint;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(!isCooldown && !isDestroy && isTobyInside) {
            // The axis test has no edge detection, so a held trigger counts as a new hit every
            // cooldownTime.
            if (Input.GetButtonDown("ActionToby") || Input.GetAxisRaw("ActionToby") > 0.2f) {
                    // With healthpoint 3 it takes three presses spaced at least cooldownTime
                    // apart; isDestroy then blocks further hits and a second cap move.
                    healthpoint--;
                    isCooldown = true;
                    Invoke("Cooldown", cooldownTime);

                    if (healthpoint <= 0) {
                        isDestroy = true;
                        cap.transform.position = capSpawn.transform.position;
                        cap.transform.Rotate(new Vector3(0, 0, 270));
                        cap.GetComponent<CloudMushroomCapBehavior>().EnableToSpawnCloud();

                    }
                }
        }
	}

    void Cooldown() {
        isCooldown = false;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        Debug.Log("Toby inside");
       if (col.name == "PlayerSmall")
        {
            isTobyInside = true;
        }
    }
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.name == "PlayerSmall")
        {
            isTobyInside = false;
        }
    }
}
