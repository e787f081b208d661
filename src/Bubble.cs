/*
 * Implements a bubble that grows to a random size, then drifts upward while swinging sideways, and
 * can capture a player that overlaps its trigger. The trigger callbacks only set flags and store
 * player references, and FixedUpdate reads them each physics step to grow, drift, capture or pop.
 * A capture makes the bubble a child of that player, which stops its own growth and drift. A pop
 * sets the animator's "ActionBubble" to broken, plays a random pop clip and destroys the object
 * after 0.5 s. Start must run first, because it builds the clip lists that popping and capturing
 * index into.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioManager))]
public class Bubble : MonoBehaviour {
    System.Random randomer;
    //variables
    public float movespeed, bubbleFloatSpeed, bubbleHorizontalSpeed;
    /// <summary>
    /// Holds the free-floating position. Drift adds to this copy and writes it back, rather than
    /// reading transform.position each step.
    /// </summary>
    Vector2 bubbleposition;
    public AudioSource Audio;
    AudioManager audiomanager;
    public AudioClip bubblepopsound1;
    public AudioClip bubblepopsound2;
    public AudioClip bubblepopsound3;
    public AudioClip bubblepopsound4;
    public AudioClip bubbleSuction1;
    public AudioClip bubbleSuction2;
    public AudioClip bubbleSuction3;
    /// <summary>
    /// Filled in Start with the four pop clips. A clip is picked with randomer.Next(0, Count),
    /// which yields an index from 0 to Count-1.
    /// </summary>
    List<AudioClip> bubblepopsoundlist;
    List<AudioClip> bubbleSuctionSoundlist;


    public Animator BubbleAnimator;

    //idle and breaking is lvl two in the animatior
    int idle = 0, broken = 1;
    public float bubbleFullSizeRadius;
    public float radiusGrowth, bubbleBreakingHeight;

    //references
    public GameObject playerbig, playersmall;
    private float floatrandomer, horizontaltimerunner, horizontaltime;
    public float horizontalgoaltimer;

    //triggers (used instead of collisions)
    public bool TriggerBigIsTrue, TriggerSmallIsTrue; //used in enter and exit
    public bool PlayerBigIsInside, PlayerSmallIsInside;
    public bool triggerSpikeHit, bubblebreaker;
	// Use this for initialization
	void Start () {
        audiomanager = GetComponent<AudioManager>();
        bubbleposition = transform.position;
        randomer = new System.Random();
        // A value from 0 to 1. It sets both the target scale and the sideways swing interval for
        // this bubble.
        floatrandomer = UnityEngine.Random.value;


        bubblepopsoundlist = new List<AudioClip>();
        bubblepopsoundlist.Add(bubblepopsound1);
        bubblepopsoundlist.Add(bubblepopsound2);
        bubblepopsoundlist.Add(bubblepopsound3);
        bubblepopsoundlist.Add(bubblepopsound4);

        bubbleSuctionSoundlist = new List<AudioClip>();
        bubbleSuctionSoundlist.Add(bubbleSuction1);
        bubbleSuctionSoundlist.Add(bubbleSuction2);
        bubbleSuctionSoundlist.Add(bubbleSuction3);

    }

    // FixedUpdate is called on every physics step
    void FixedUpdate () {

        //Spike collision
        if (triggerSpikeHit)
        {
            BubbleAnimator.SetInteger("ActionBubble", broken);
            audiomanager.PlaySoundEffect(Audio, bubblepopsoundlist[randomer.Next(0, bubblepopsoundlist.Count)], 1f, 0.5f);
            Destroy(this.gameObject, 0.5f);
        }

        //bubble breaker - env. object
        if (bubblebreaker && (!PlayerBigIsInside && !PlayerSmallIsInside))
        {
            BubbleAnimator.SetInteger("ActionBubble", broken);
            audiomanager.PlaySoundEffect(Audio, bubblepopsoundlist[randomer.Next(0, bubblepopsoundlist.Count)], 1f, 0.5f);
            Destroy(this.gameObject, 0.5f);
        }

        //Popping the bubble inside of the player
        if(PlayerBigIsInside)
        {
            // The axis test stays true while the input is held, so holding the action also pops
            // the bubble.
            if (Input.GetButtonDown("ActionMindy") || (Input.GetAxis("ActionMindy") > 0.1f))
            {
                BubbleAnimator.SetInteger("ActionBubble", broken);
                audiomanager.PlaySoundEffect(Audio, bubblepopsoundlist[randomer.Next(0, bubblepopsoundlist.Count)], 1f, 0.5f);
                Destroy(this.gameObject, 0.5f);
            }
        }
        if (PlayerSmallIsInside)
        {
            if (Input.GetButtonDown("ActionToby") || (Input.GetAxis("ActionToby") > 0.1f))
            {
                BubbleAnimator.SetInteger("ActionBubble", broken);
                audiomanager.PlaySoundEffect(Audio, bubblepopsoundlist[randomer.Next(0, bubblepopsoundlist.Count)], 1f, 0.5f);
                Destroy(this.gameObject, 0.5f);
            }
        }

        //if the bubble isn’t a child of another (having a parent means it’s inside a player)
        if (transform.parent==null)
        {
            // Growth adds 0.01 scale per physics step until it reaches floatrandomer. For example,
            // with 0.7 and a start of 0, this takes 70 steps before drifting begins.
            if (radiusGrowth < floatrandomer)//suureks mitä random, sama ei toimi muutamissa
            {
                radiusGrowth += 0.01f;
                transform.localScale = new Vector3(radiusGrowth, radiusGrowth);
            }
            else // it moves up + horizontal with a rando goal timer and randomer speed horizontal
            {

                bubbleposition.y+= bubbleFloatSpeed;
                bubbleposition.x += bubbleHorizontalSpeed ;
                transform.position = bubbleposition;

                horizontaltimerunner = Time.time;
                // The swing interval is horizontalgoaltimer scaled by floatrandomer. For example,
                // 2 × 0.5 reverses the sideways speed every 1 s. horizontaltime starts at 0, so
                // the first reversal comes once Time.time passes the interval.
                if ((horizontaltimerunner - horizontaltime) > (horizontalgoaltimer*floatrandomer))//random speed nyt! ugh! https://docs.unity3d.com/ScriptReference/Random.Range.html
                {
                    bubbleHorizontalSpeed = bubbleHorizontalSpeed * -1;
                    horizontaltime = horizontaltimerunner;
                }
                
                // The height check uses the world position from bubbleposition.
                if (bubbleposition.y > bubbleBreakingHeight)
                {
                    BubbleAnimator.SetInteger("ActionBubble", broken);
                    Destroy(this.gameObject, 0.5f);
                }


            }
        }//endif
       
        // Capture is only possible once the growth value has reached 0.6.
        if (radiusGrowth >= 0.6f)
        {
            // A player is captured only if no bubble holds anyone yet and that player has no child
            // transforms. The big player is checked first, so if both overlap, it wins.
            if (TriggerBigIsTrue && !PlayerBigIsInside && !PlayerSmallIsInside && playerbig.transform.childCount <= 0)
            {

                audiomanager.PlaySoundEffect(Audio, bubbleSuctionSoundlist[randomer.Next(0, bubbleSuctionSoundlist.Count)], 1f, 0.5f);
                PlayerBigIsInside = true;
                transform.parent = playerbig.transform;
                transform.position = playerbig.transform.position;
                // A solid collider is added on capture. The inside flags guard this branch, so it
                // runs once per bubble.
                gameObject.AddComponent<CircleCollider2D>();
            }
            else if (TriggerSmallIsTrue && !PlayerBigIsInside && !PlayerSmallIsInside && playersmall.transform.childCount <= 0)
            {
                audiomanager.PlaySoundEffect(Audio, bubbleSuctionSoundlist[randomer.Next(0, bubbleSuctionSoundlist.Count)], 1f, 0.5f);
                PlayerSmallIsInside = true;
                transform.parent = playersmall.transform;
                transform.position = playersmall.transform.position;
                gameObject.AddComponent<CircleCollider2D>();
            }//endbig / endsmall
        }


    }


    void OnTriggerEnter2D(Collider2D col) //alternative for triggers
    {
        if (col.name == "PlayerBig")
        {
            // Stores the entering collider's object, so capture later parents to whichever object
            // named "PlayerBig" touched it.
            playerbig = col.gameObject;
            TriggerBigIsTrue = true;
        }
        if (col.name == "PlayerSmall")
        {
            playersmall = col.gameObject;
            TriggerSmallIsTrue = true;
        }
        if (col.gameObject.tag == "Spike")
        {
            triggerSpikeHit = true;
        }
        if (col.gameObject.tag == "BubbleBreaker")
        {
            bubblebreaker = true;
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
        if (col.gameObject.tag == "Spike")
        {
            triggerSpikeHit = false;
        }
        if (col.gameObject.tag == "BubbleBreaker")
        {
            bubblebreaker = false;
        }
    }




}
