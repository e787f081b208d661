/*
 * Moves a cloud vertically at a constant velocity and destroys it once it leaves the minHeight to
 * maxHeight band. Players standing on it make it reverse and slow down, and when the last one
 * leaves it reverses and speeds up again.
 */
using UnityEngine;

public class CloudBehavior : MonoBehaviour {
    public float speed;
    private int playerCount = 0;
    public float minHeight;
    public float maxHeight;

    Vector3 direction = Vector3.up;

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        var body = GetComponent<Rigidbody2D>();

        body.velocity = speed * direction;

        if (transform.position.y > maxHeight)
        {
            Destroy(gameObject);
        }
        if (transform.position.y < minHeight)
        {
            Destroy(gameObject);
        }
    }


    private void OnTriggerEnter2D(Collider2D col)
	{
        if (col.gameObject.tag == "Player")
        {
            // Only the first player to enter flips the cloud, but the count still rises on every
            // Player entry.
            if (playerCount <= 0)
                GoDown();
				playerCount++;
        }
	}

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            playerCount--;
            if (playerCount <= 0)
                GoUp();
        }
    }

    /// <summary>
    /// GoDown and GoUp undo each other: speed 2 moving up becomes 0.2 moving down, then 2 moving up
    /// again.
    /// </summary>
    void GoDown()
    {
        direction *= -1;
        speed *= 0.1f;
    }

    void GoUp()
    {
        direction *= -1;
        speed *= 10;
    }
}
