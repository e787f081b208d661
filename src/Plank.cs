/*
 * Breakable object whose health drops when PlayerBig, inside its trigger, presses or holds the
 * action input. Hits are limited to one per half second through hittime, and each step with input
 * plays the hit sound through the attached AudioManager. Once health reaches zero, it plays the
 * break sound and destroys itself after 0.3 seconds.
 */
using UnityEngine;

[RequireComponent(typeof(AudioManager))]
public class Plank : MonoBehaviour
{
    public bool collisionBigIsTrue;
    public bool collisionSmallIsTrue;
    public bool TriggerBigIsTrue;
    public bool TriggerSmallIsTrue;
    public int health;
    float hittimerunner;
    float hittime;
    float hitgoaltimer = 0.5f;

    public AudioSource Audio;
    AudioManager audiomanager;
    public AudioClip boxishitsound;
    public AudioClip boxbreakssound;

    // Use this for initialization
    void Start()
    {
        audiomanager = GetComponent<AudioManager>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (TriggerBigIsTrue.Equals(true))
        {
            // Holding the axis counts too, so a held input keeps landing hits at the hitgoaltimer
            // rate; health 3 breaks after three hits, each more than 0.5 s after the last.
            if (Input.GetButtonDown("ActionMindy") || Input.GetAxisRaw("ActionMindy") > 0.1f)
            {
                hittimerunner = Time.time;
                if (hittimerunner - hittime > hitgoaltimer)
                {
                    health--;
                    hittime = hittimerunner;
                }
                audiomanager.PlaySoundEffect(Audio, boxishitsound, 1f, 0.5f);
            }
        }
        // Checked on every step, so a health of 0 or below breaks the plank at once; the break
        // sound is requested again each step until destruction, and AudioManager's cooldown limits
        // how often it plays.
        if (health <= 0)
        {
            audiomanager.PlaySoundEffect(Audio, boxbreakssound, 1f, 0.5f);
            Destroy(gameObject, 0.3f);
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
