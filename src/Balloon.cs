using UnityEngine;

public class Balloon : MonoBehaviour
{
    private CircleCollider2D balloon;
    private Rigidbody2D _body;
    public int airballCount;
    public int maxBalloons;
    /// <summary>
    /// Static, so it is shared by every Balloon, and nothing ever resets it to false once any
    /// instance reaches its maximum.
    /// </summary>
    public static bool balloonLimitMet; 

    void Start() {
        balloon = GetComponent<CircleCollider2D>();
        _body = GetComponent<Rigidbody2D>();
    }

    void Update() {
        if (airballCount >= maxBalloons) {
            balloonLimitMet = true;  
        }
    }

    void OnTriggerEnter2D(Collider2D col) {
        
        // The balloon is parented on entry, but exit only decrements; a leaving balloon stays
        // attached.
        if (col.gameObject.tag == "Airballoon") {
            airballCount++;
            col.gameObject.transform.SetParent(transform);
        }
    }

    void OnTriggerExit2D(Collider2D col) {
        Debug.Log(airballCount);
        if (col.gameObject.tag == "Airballoon") {
            airballCount--;
        }
    }

}
