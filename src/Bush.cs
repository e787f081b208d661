/*
 * Implements a bush the small player cuts down with the action input while inside its trigger.
 * FixedUpdate drives the animator's "ActionBellow" through idle, hit and broken. It lowers health
 * at most once per 0.5 s, and at zero health it plays the cut sound and destroys the object after
 * 0.7 s.
 */
using UnityEngine;

[RequireComponent(typeof(AudioManager))]
public class Bush : MonoBehaviour {
    //public integers and bools
    public int health;
    public bool collisionBigIsTrue, collisionSmallIsTrue, TriggerBigIsTrue, TriggerSmallIsTrue;

    //references
    public BoxCollider2D hitbox, triggerbox;
    public Vector2 newposition;

    public AudioSource Audio;
    public AudioClip grassIsHitSound, grassCutDownSound;
    AudioManager audiomanager;
    //private variables
    public Animator BushAnimator;
    /// <summary>
    /// Cooldown pair: hittime is the time of the last counted hit. hittime starts at 0, so no hit
    /// counts until Time.time is past 0.5. After that, presses at 1.0 and 1.3 lower health once,
    /// and the second one only plays the sound.
    /// </summary>
    float hittimerrunner, hittime;
    int idle = 0, hit = 1, broken = 2;
    private float hitgoaltimer = 0.5f ;
	// Use this for initialization
	void Start () {//get the public variables (and references) based on inspector.
        collisionBigIsTrue = false;
        collisionSmallIsTrue = false;
        Physics2D.IgnoreCollision(hitbox, triggerbox);
        audiomanager = GetComponent<AudioManager>();

    }
	// pushing action button makes animation and destory this gameobject (bush)
	void FixedUpdate () {
        if (TriggerSmallIsTrue)
        {
			if (Input.GetButtonDown("ActionToby") || (Input.GetAxis("ActionToby") > 0.1f))//hitsound causes noise when user is pushing button
			{
				BushAnimator.SetInteger("ActionBellow", hit);
				hittimerrunner = Time.time;
				if ((hittimerrunner - hittime) > hitgoaltimer)
				{
					hittime = hittimerrunner;
					health--;
				}
				audiomanager.PlaySoundEffect(Audio, grassIsHitSound, 1f, 0.5f);

			}
			else
		{
			// Any step without the action input returns the animation to idle.
			BushAnimator.SetInteger("ActionBellow", idle);
		}
        }
        else
        {
            BushAnimator.SetInteger("ActionBellow", idle);
        }
        // This check runs on every step, so the animation, sound and destroy call repeat until the
        // object is removed.
        if (health <= 0)
        {
            BushAnimator.SetInteger("ActionBellow", broken);
			audiomanager.PlaySoundEffect(Audio, grassCutDownSound, 1f, 0.5f);
			Destroy(this.gameObject, 0.7f);
         }
        
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name=="PlayerBig")
        {
           collisionBigIsTrue = true;
        }

        if (col.gameObject.name=="PlayerSmall")
        {
            collisionSmallIsTrue = true;            
        }
    }

    void OnCollisionExit2D(Collision2D col)
    {
        if (col.gameObject.name=="PlayerBig"){
            collisionBigIsTrue = false;
        }
        if (col.gameObject.name=="PlayerSmall")
        {
            collisionSmallIsTrue = false;            
        }
    }

    void OnTriggerEnter2D(Collider2D col)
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

    void OnTriggerExit2D(Collider2D col)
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
