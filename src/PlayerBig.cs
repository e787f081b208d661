using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(CharacterController2D))]
[RequireComponent(typeof(AudioManager))]
public class PlayerBig : MonoBehaviour
{
    // Componentit
    private System.Random randomer;
    private CharacterController2D controller;

    //liikennyt muuttujat
    public Vector2 input;
    public Vector3 velocity;

    // Mindyn fysiikka muuttujat
    public float maxJumpHeight, mushRoomJumpMultiplier, moveSpeed;
    private float gravity, accelerationTimeAirborne = .2f, accelerationTimeGrounded = .1f;
    public float timeToJumpApex = .4f;
    public float Bubblegravity;
    public Vector3 bubbleVelocity;
    private float maxJumpVelocity;
    private Vector2 playerposition;

    // Ducking boxcollidermuuttujat
    public Vector2 crouchboxsize, crouchboxoffset, standingboxsize, standingboxoffset;
    private BoxCollider2D boxcollider;
    public GameObject PlayerPassTroughCollider;

    // Timerit
    private float jumptime;
    private float jumptimerunner;
    public float jumpgoaltimer, mushroomjumptimergoal;

    // Vapaana kayntiin
    public bool mushroomTouch, collisionstate, jumpIsAllowed, crouching, moving;

    // Audio muuttujat
    public float mushroomjumpsoundvolume, soundeffectvolume;
    private AudioManager audiomanager;
    public AudioSource Audio;
    public AudioClip steps1, action1, action2, action3, crouch, mushroom1, mushroom2, mushroom3;
    private List<AudioClip> actionsoundlist;
    private List<AudioClip> mushroomsoundlist;

    // Animator
    public Animator animator;
    public float AnimationIDLE, AnimationRUN, AnimationJUMP, AnimationCROUCHIDLE, AnimationCROUCH, AnimationACTION, AnimationINTERACTION, AnimationINTERACTIONwindmill, AnimationINTERACTIONlever, AnimationINTERACTIONrope;
    public string objectToActivate = string.Empty;


    // Kay Playerbigin tarvittavat componentit
    private void Start()
    {
        randomer = new System.Random();
        controller = GetComponent<CharacterController2D>();
        // Gravity comes from the wanted apex height and time: g = -2h / t². With maxJumpHeight 4
        // and timeToJumpApex 0.4 this gives -8 / 0.16 = -50. timeToJumpApex must not be zero.
        gravity = -(2 * maxJumpHeight) / Mathf.Pow(timeToJumpApex, 2);
        // Must come after the gravity line. This is the launch speed that reaches the apex in
        // timeToJumpApex: 50 * 0.4 = 20, and 20² / (2 * 50) = 4 gives back the height.
        maxJumpVelocity = Mathf.Abs(gravity) * timeToJumpApex;
        boxcollider = GetComponent<BoxCollider2D>();
        audiomanager = GetComponent<AudioManager>();
        actionsoundlist = new List<AudioClip>();
        // Three slots are always added, so Next(0, Count) picks index 0 to 2. An unassigned clip
        // can still be picked.
        actionsoundlist.Add(action1);
        actionsoundlist.Add(action2);
        actionsoundlist.Add(action3);
        mushroomsoundlist = new List<AudioClip>();
        mushroomsoundlist.Add(mushroom1);
        mushroomsoundlist.Add(mushroom2);
        mushroomsoundlist.Add(mushroom3);
        // PlayerPassTroughCollider must be assigned and carry a BoxCollider2D, or Start fails
        // here. After this call the player's own box passes through that collider.
        Physics2D.IgnoreCollision(GetComponent<BoxCollider2D>(), PlayerPassTroughCollider.GetComponent<BoxCollider2D>());
    }


    // Kaikki mita tapahtuu framen paivitysvali, "FIXEDUPDATE" on parempi kuin "UPDATE", koska UPDATE on erittain epatarkka framen paivitysvali.
    private void FixedUpdate()
    {
        // Idle is written first on every step. Any later Animaattori call in Move overwrites it,
        // so the last call made in the step decides the animation.
        Animaattori(AnimationIDLE);
        Move();
    }
    
    // Animaattorin sisaltohuolto
    private void Animaattori(float animationvalue)
    {
        // All states share this one float parameter. The Animation* fields are only the values
        // written to it.
        animator.SetFloat("AnimationSwitchValue", animationvalue);
    }

    /// <summary>
    /// Launch from a mushroom. The speed is maxJumpVelocity times the multiplier, for example 20 *
    /// 1.5 = 30. This runs one gravity step and its own controller Move, so on a launch step Move
    /// later moves the player a second time.
    /// </summary>
    public void mushroomJump(float mushroomJumpMulti)
    {
        // Soittaa heppua, jos sitta painaa
        audiomanager.PlaySoundEffect(Audio, mushroomsoundlist[randomer.Next(0, mushroomsoundlist.Count)], mushroomjumpsoundvolume, mushroomjumptimergoal);

        Animaattori(AnimationJUMP);
        // Asettaa edellisen hyppykerran ajaksi nuijan nakamattomaksi etta tata ei voi spammaa liikaa
        jumpIsAllowed = false;
        // Inside Move, jumptimerunner was set to Time.time just before this call, so this restarts
        // both the mushroom cooldown and the jump cooldown from now.
        jumptime = jumptimerunner;

        // Lisatty velocity.y arvo tahan, jotta pelaaja voi hypata
        velocity.y = maxJumpVelocity * mushroomJumpMulti;
        velocity.y += gravity * Time.deltaTime;
        // (0, 1) is passed in place of the stick input for this move.
        controller.Move(velocity * Time.deltaTime, new Vector2(0, 1));

        // Asettaa hyppyyn arvoksi nollan, jos control collisios ylhaalta arvo on "true"
        // Estaa loputon nousu, jos pelaaja on maassa.
        if (controller.collisions.above || controller.collisions.below)
        {
            velocity.y = 0;
        }
    }


    // Mindyn liikekomennot
    private void Move()
    {
        // Apumuuttuka CharacterSpriten kunnon kaantamisessa
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

        // Input vektorin saa konsolista, jonne he kirjoitettiin act-functiossa.
        input = new Vector2(Input.GetAxisRaw("HorizontalMindy"), Input.GetAxisRaw("JumpMindy"));

        // Tarkistaa onko input jotain muutakuin nolla, eli onko pelaaja liikkeella
        if (input != Vector2.zero)
        {
            moving = true;
        }
        else
        {
            moving = false;
            input.x = 0;
            velocity.x = 0;
        }


        // Jos slingakantaja = lapsiobjekti eli pelaaja on ilmapallon lapsiobjektina niin suoritetaan ilmapallokytkennat
        if (transform.childCount > 0)
        {
            velocity.x = input.x * moveSpeed;
            if (velocity.x > 0)
            {
                spriteRenderer.flipX = false;
                Animaattori(AnimationRUN);
            }
            else if (velocity.x < 0)
            {
                spriteRenderer.flipX = true;
                Animaattori(AnimationRUN);
            }

            // Jos pelaaja ylittaa tietyn velocity arvon niin playeri pallo kasvattaa ilmapalloa kunnes on saavuttanut
            // oman velocity.y arvonsa joka annetaan unityssa

            if (Input.GetButton("JumpMindy") || Input.GetAxisRaw("JumpMindy") > 0.2f)
                {
                jumptimerunner = Time.time;

                    if (jumptimerunner - jumptime > jumpgoaltimer)
                    {

                        // Apumuuttuja Animaatoria suoritettaessa.
                        Animaattori(AnimationJUMP);

                        // Asettaa edellisen hyppykerran ajaksi nuijan nakamattomaksi etta tata ei voi spammaa liikaa
                        jumptime = jumptimerunner;

                        // Lisatty velocity.y arvo tahan, jotta pelaaja voi hypata
                        velocity.y = bubbleVelocity.y;
                    }
                }


                // Bubblegravity replaces gravity while attached. velocity.y is not zeroed on
                // contact in this branch.
                velocity.y += Bubblegravity * Time.deltaTime;
                controller.Move(velocity * Time.deltaTime, input);


            // Crouching here only sets the flag and the animation. The collider keeps whatever
            // size it already had.
            if (Input.GetButton("CrouchMindy") || Input.GetAxisRaw("CrouchMindy") > 0.2f)
            {
                crouching = true;
                Animaattori(AnimationCROUCHIDLE);
            }
            else
            {
                crouching = false;
            }
        }
        //Suoritetaan tama koodi ainoastaan kun palloa ei ole, eli se on false ja player1 y velocityta ei olla asetettu nollaksi
        else
        {
            jumptimerunner = Time.time;


            // Se tarkistaa otetaanko hyppy siis triggeri objektin paalta (Unity collider objekti)
            if ((jumptimerunner - jumptime) > mushroomjumptimergoal && mushroomTouch)
            {
                mushroomJump(mushRoomJumpMultiplier);
            }

            // Crouch
            if (Input.GetButton("CrouchMindy") || Input.GetAxisRaw("CrouchMindy") > 0.2f)
            {
                controller.StandUp(standingboxsize, crouchboxsize);

                crouching = true;
                Animaattori(AnimationCROUCHIDLE);

                // Muutetaan Boxcolliderin reaalikokoa alas
                boxcollider.size = crouchboxsize;

                //Muutetaan boxcolliderin offset kuvan keskelle
                boxcollider.offset = crouchboxoffset;

                // Kutsutaan ControllierClassista CalculateRaySpacing -function joka tarkistaa mista kohtaa pelaajasta tarkistetaan kutsutaanko jotain
                controller.CalculateRaySpacing();
                controller.UpdateRaycastOrigins();

                // Move2, koska en saanut tarpeeksi nopeutta toimimaan normi nopeudella joten tein siita erillisen muuttujan
                //jottei se vaikuta mihinkaan muuhun
                velocity.x = input.x * moveSpeed / 2;
                if (velocity.x > 0)
                {
                    spriteRenderer.flipX = false;
                    Animaattori(AnimationCROUCH);
                }
                else if (velocity.x < 0)
                {
                    spriteRenderer.flipX = true;
                    Animaattori(AnimationCROUCH);
                }
            }
            // Tama edullinen, jos sita on kykattu ja kuka tahansa yrittaa nousta seisomaan niin tama suoritetaan
            else if (controller.collisions.cannotStand == false)
            {
                crouching = false;

                // Muutetaan Boxcolliderin reaalikokoa ylos
                boxcollider.size = standingboxsize;

                //Muutetaan boxcolliderin offset kuvan keskelle
                boxcollider.offset = standingboxoffset;

                // Kutsutaan ControllierClassista CalculateRaySpacing -function joka tarkistaa mista kohtaa pelaajasta tarkistetaan kutsutaanko jotain
                controller.CalculateRaySpacing();
                controller.UpdateRaycastOrigins();
            }
            // Tama edullinen, jos ei pysty seisomaan ja player yrittaa nousta seisomaan suoritetaan tama
            else if (controller.collisions.cannotStand == true)
            {

                // Tama kutsuu controllier classista nollaus funktiota, joka nollaa kyykky hitboxit
                controller.StandUp(standingboxsize, crouchboxsize);

                // Tama paivittaa kyykistasendon kyykky animaation
                Animaattori(AnimationCROUCHIDLE);

                // Ruutu kertoo meille, etta ollaan kyykistasendossa ja et mita tapahdu ei aja sita pois kyykyssa olevalta pelaajalta
                crouching = true;

                // Move2, koska en saanut tarpeeksi nopeutta toimimaan normi nopeudella joten tein siita erillisen muuttujan
                //jottei se vaikuta mihinkaan muuhun
                velocity.x = input.x * moveSpeed / 2;
                if (velocity.x > 0)
                {
                    spriteRenderer.flipX = false;
                    Animaattori(AnimationCROUCH);
                }
                else if (velocity.x < 0)
                {
                    spriteRenderer.flipX = true;
                    Animaattori(AnimationCROUCH);
                }
            }




            // Tarkistaa ettei Mindy ole pidaksaan eli ei ole kyykistynyt
            if (crouching == false)
            {
                // Move
                velocity.x = input.x * moveSpeed;
                if (velocity.x > 0)
                {
                    spriteRenderer.flipX = false;
                    Animaattori(AnimationRUN);
                }
                else if (velocity.x < 0)
                {
                    spriteRenderer.flipX = true;
                    Animaattori(AnimationRUN);
                }
            }


            // Jos input arvo on hyppy, pelaaja lahtee hyppaamaan
            // Hyppyanimaatio suoritetaan
            // Ja muuttujien arvot kaikki liikutetaan oikean aikaiseksi
            if (Input.GetButtonDown("JumpMindy") || Input.GetAxisRaw("JumpMindy") > 0.2f)
            {
                jumptimerunner = Time.time;


                // collisions.below is from the previous Move, so a jump needs ground contact on
                // the last physics step.
                if (jumptimerunner - jumptime > jumpgoaltimer && controller.collisions.below)
                {

                    // Apumuuttuja Animaatoria suoritettaessa.
                    Animaattori(AnimationJUMP);

                    // Asettaa edellisen hyppykerran ajaksi nuijan nakamattomaksi etta tata ei voi spammaa liikaa
                    jumptime = jumptimerunner;

                    // Lisatty velocity.y arvo tahan, jotta pelaaja voi hypata
                    velocity.y = maxJumpVelocity;
                }
            }

            // Nappula komennot
            if (Input.GetButtonDown("ActionMindy") || Input.GetAxisRaw("ActionMindy") > 0.2f)
            {
                // Soittaa heppua, jos sitta painaa
                audiomanager.PlaySoundEffect(Audio, actionsoundlist[randomer.Next(0, actionsoundlist.Count)], soundeffectvolume, 0.5f);

                Animaattori(AnimationACTION);
            }

            // Jos tyynen objecti on joku oheisista niin suoritetaan niihin liittyva action
            if (objectToActivate == "WindMill" && Input.GetButton("InteractMindy"))
            {
                Animaattori(AnimationINTERACTIONwindmill);
            }
            else if (objectToActivate == "Rope" && Input.GetButton("InteractMindy"))
            {
                Debug.Log("here");
                Animaattori(AnimationINTERACTIONrope);
            }
            else if (Input.GetButtonDown("InteractMindy"))
            {
                // Jos ei ole objektia ja painetaan
                if (objectToActivate == string.Empty || objectToActivate == null)
                {
                    Animaattori(AnimationINTERACTION);
                }
                else if (objectToActivate == "Lever")
                {
                    Animaattori(AnimationINTERACTIONlever);
                }
            }


            // Gravity is added after any jump speed is set. In FixedUpdate, Time.deltaTime is the
            // fixed step, so the first airborne step moves at 20 - 50 * 0.02 = 19.
            velocity.y += gravity * Time.deltaTime;
            controller.Move(velocity * Time.deltaTime, input);


            // Tassa ollaan tekemassa (tarkistuksia) ja asetetaan speedi nollaan niin kerta kun ollaan niita vastaan
            if (controller.collisions.above || controller.collisions.below)
            {
                // Clearing this after Move stops gravity from piling up while standing, or while
                // pressed against a ceiling.
                velocity.y = 0;
            }
        }
        // This runs after Move in both branches, so the flags it sets are what the next step
        // reads.
        CollisionDetector(controller.collisions.VerticalCollision, controller.collisions.HorizontalCollision);
    }


    /// <summary>
    /// The tag is compared literally. "WindMill", "Rope" and "Lever" select an interaction, and
    /// string.Empty means none.
    /// </summary>
    public void ActiveObject(string tag)
    {
        objectToActivate = tag;
    }


    /// <summary>
    /// Ground tags set jumpIsAllowed (and clear mushroomTouch) and the "Mushroom" tag sets
    /// mushroomTouch, each only while touching below. A hit with any other tag leaves both flags as
    /// they were. No vertical hit clears both flags.
    /// </summary>
    private void CollisionDetector(GameObject VerticalCollision, GameObject HorizontalCollision)
    {
        if (VerticalCollision != null)
        {
            if (VerticalCollision.tag == "Floor" || VerticalCollision.tag == "Box" || VerticalCollision.tag == "Rock" || VerticalCollision.tag == "Stone" || VerticalCollision.tag == "Plank")
            {
                if (controller.collisions.below)
                {
                    jumpIsAllowed = true;
                    mushroomTouch = false;
                }
                else
                {
                    jumpIsAllowed = false;
                    VerticalCollision = null;
                }
            }
            else if (VerticalCollision.tag == "Mushroom")
            {
                if (controller.collisions.below)
                {
                    mushroomTouch = true;
                }
                else
                {
                    mushroomTouch = false;
                    VerticalCollision = null;
                }
            }
        }
        else
        {
            mushroomTouch = false;
            jumpIsAllowed = false;
        }

        // This is checked after the vertical hit, so a side hit overrides its result. A side hit
        // on a mushroom while grounded also arms a launch.
        if (HorizontalCollision != null)
        {
            if (HorizontalCollision.tag == "Floor" || HorizontalCollision.tag == "Box" || HorizontalCollision.tag == "Rock" || HorizontalCollision.tag == "Stone" || HorizontalCollision.tag == "Plank")
            {
                if (controller.collisions.below)
                {
                    jumpIsAllowed = true;
                }
                else
                {
                    jumpIsAllowed = false;
                    VerticalCollision = null;
                }
            }
            else if (HorizontalCollision.tag == "Mushroom")
            {
                if (controller.collisions.below)
                {
                    mushroomTouch = true;
                }
                else
                {
                    mushroomTouch = false;
                    VerticalCollision = null;
                }
            }
        }
    }
}
