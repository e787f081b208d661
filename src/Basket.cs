/*
 * Counts Player-tagged colliders inside this object's trigger, and each frame sets the shared
 * static pullable flag to whether at least two are inside.
 */
using UnityEngine;

public class Basket : Balloon
{
    private BoxCollider2D basket;
    private Rigidbody2D body;
    private bool onetime = true;
    public GameObject Mindy;
    public GameObject Toby;
    public float MindyXoffset;
    public float TobyXoffset;
    public float MindyYoffset;
    public float TobyYoffset;
    public static bool pullable;
    private int player;
    public static bool endlevel;
    bool collision;
    // Start is called before the first frame update
    void Start()
    {
        basket = GetComponent<BoxCollider2D>();
        body = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // The flag is rebuilt from the counter every frame: two players inside gives 2 and true,
        // and one leaving gives 1 and false.
        if (player >= 2)
        {
            pullable = true;
        }
        else
        {
            pullable = false;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            player += 1;
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            player -= 1;
        }
    }
}
