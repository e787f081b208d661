/*
 * Spawns a cloud prefab at a marker position while the big player stands in the trigger and holds
 * ActionMindy. This only works after EnableToSpawnCloud has been called, which the stump does once
 * it is felled, and at most once per cooldownTime.
 */
using System.Collections.Generic;
using UnityEngine;

public class CloudMushroomCapBehavior : MonoBehaviour {

    public GameObject cloudPrefab;
    public GameObject cloudSpawnPosition;
    public List<GameObject> clouds = new List<GameObject>();
    bool isCooldown;
    public float cooldownTime;

    bool isEnable = false;
    bool playerSmallInside = false;
    bool playerBigInside = false;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Holding the button spawns another cloud every cooldownTime seconds, because GetButton
        // stays true while held and the cooldown is the only throttle.
        if(isEnable && !isCooldown)  {
            if(playerBigInside) {
            if (Input.GetButton("ActionMindy") || Input.GetAxisRaw("ActionMindy") > 0.2f) {
                Instantiate(cloudPrefab, cloudSpawnPosition.transform.position, new Quaternion());
                isCooldown = true;
                Invoke("Cooldown", cooldownTime);
                    }
                }
        }
        
	}

    public void EnableToSpawnCloud(){
        isEnable = true;
    }

    void Cooldown() {
        isCooldown = false;
    }

    /// <summary>
    /// Players are told apart by GameObject name, so renaming them in the scene stops these flags
    /// from being set.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.name == "PlayerSmall")
        {
            playerSmallInside = true;
        }
        if (col.name == "PlayerBig")
        {
            playerBigInside = true;
        }
    }
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.name == "PlayerSmall")
        {
            playerSmallInside = false;
        }
        if (col.name == "PlayerBig")
        {
            playerBigInside = false;
        }
    }
}
