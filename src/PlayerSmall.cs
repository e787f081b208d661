using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(CharacterController2D))]
[RequireComponent(typeof(AudioManager))]
public class PlayerSmall : MonoBehaviour
{
	// Componentit
	private System.Random randomer;
	private CharacterController2D controller;

	//liikennyt muuttujat
	public Vector2 input;
	public Vector3 velocity;

	// TobyPlayerin fysiikka muuttujat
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
	public float AnimationIDLE, AnimationRUN, AnimationJUMP, AnimationCROUCHIDLE, AnimationCROUCH, AnimationACTION, AnimationINTERACTION, AnimationINTERACTIONwindmill, AnimationINTERACTIONlever;
	public string objectToActivate = string.Empty;


	// Kay TobyPlayerin tarvittavat componentit
	private void Start()
	{
		randomer = new System.Random();
		controller = GetComponent<CharacterController2D>();
		// g = -2h / t². For example, height 2 and apex time 0.4 give -4 / 0.16 = -25.
		gravity = -(2 * maxJumpHeight) / Mathf.Pow(timeToJumpApex, 2);
		// Computed once, after gravity: 25 * 0.4 = 10.
		maxJumpVelocity = Mathf.Abs(gravity) * timeToJumpApex;
		boxcollider = GetComponent<BoxCollider2D>();
		audiomanager = GetComponent<AudioManager>();
		actionsoundlist = new List<AudioClip>();
		actionsoundlist.Add(action1);
		actionsoundlist.Add(action2);
		actionsoundlist.Add(action3);
		mushroomsoundlist = new List<AudioClip>();
		mushroomsoundlist.Add(mushroom1);
		mushroomsoundlist.Add(mushroom2);
		mushroomsoundlist.Add(mushroom3);
        // PlayerPassTroughCollider must be assigned with a BoxCollider2D, or Start fails here.
        Physics2D.IgnoreCollision(GetComponent<BoxCollider2D>(), PlayerPassTroughCollider.GetComponent<BoxCollider2D>());
    }


	// Kaikki mita tapahtuu framen paivitysvali, "FIXEDUPDATE" on parempi kuin "UPDATE", koska UPDATE on erittain epatarkka framen paivitysvali.
	private void FixedUpdate()
	{
		// The last Animaattori call in the step wins. Idle remains only when nothing else is
		// written.
		Animaattori(AnimationIDLE);
		Move();
	}

	// Animaattorin sisaltohuolto
	private void Animaattori(float animationvalue)
	{
		animator.SetFloat("AnimationSwitchValue", animationvalue);
	}


	/// <summary>
	/// Launch speed is maxJumpVelocity times the multiplier, for example 10 * 2 = 20. This call
	/// moves the controller itself, and Move moves it again in the same step.
	/// </summary>
	public void mushroomJump(float mushroomJumpMulti)
	{
		// Soittaa heppua, jos sitta painaa
		audiomanager.PlaySoundEffect(Audio, mushroomsoundlist[randomer.Next(0, mushroomsoundlist.Count)], mushroomjumpsoundvolume, mushroomjumptimergoal);

		Animaattori(AnimationJUMP);
		// Asettaa edellisen hyppykerran ajaksi nuijan nakamattomaksi etta tata ei voi spammaa liikaa
		jumpIsAllowed = false;
		// jumptimerunner holds this step's Time.time, so both cooldowns restart now.
		jumptime = jumptimerunner;

		// Lisatty velocity.y arvo tahan, jotta pelaaja voi hypata
		velocity.y = maxJumpVelocity * mushroomJumpMulti;
		velocity.y += gravity * Time.deltaTime;
		controller.Move(velocity * Time.deltaTime, new Vector2(0, 1));

		// Asettaa hyppyyn arvoksi nollan, jos control collisios ylhaalta arvo on "true"
		// Estaa loputon nousu, jos pelaaja on maassa.
		if (controller.collisions.above || controller.collisions.below)
		{
			velocity.y = 0;
		}
	}


	// TobyPlayerin liikekomennot
	private void Move()
	{
		// Apumuuttuka CharacterSpriten kunnon kaantamisessa
		SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

		// Input vektorin saa konsolista, jonne he kirjoitettiin act-functiossa.
		input = new Vector2(Input.GetAxisRaw("HorizontalToby"), Input.GetAxisRaw("JumpToby"));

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

			if (Input.GetButton("JumpToby") || Input.GetAxisRaw("JumpToby") > 0.2f)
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


			// Bubblegravity replaces gravity while floating.
			velocity.y += Bubblegravity * Time.deltaTime;
			controller.Move(velocity * Time.deltaTime, input);


			if (Input.GetButton("CrouchToby") || Input.GetAxisRaw("CrouchToby") > 0.2f)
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

			// This fires without input, at most once per mushroomjumptimergoal seconds, using
			// mushroomTouch from the previous step.
			if ((jumptimerunner - jumptime) > mushroomjumptimergoal && mushroomTouch)
			{
				mushroomJump(mushRoomJumpMultiplier);
			}

			// Crouch
			if (Input.GetButton("CrouchToby") || Input.GetAxisRaw("CrouchToby") > 0.2f)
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
			// Tama edullinen, jos sita on kyykittavat kattoon ja player yrittaa nousta seisomaan suoritetaan tama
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




			// Tarkistaa ettei TobyPlayer ole pidaksaan eli ei ole kyykistynyt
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
			if (Input.GetButtonDown("JumpToby") || Input.GetAxisRaw("JumpToby") > 0.2f)
			{
				jumptimerunner = Time.time;


				// A jump needs ground contact from the previous Move plus the jumpgoaltimer gap.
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
			if (Input.GetButtonDown("ActionToby") || Input.GetAxisRaw("ActionToby") > 0.2f)
			{
				// Soittaa heppua, jos sitta painaa
				audiomanager.PlaySoundEffect(Audio, actionsoundlist[randomer.Next(0, actionsoundlist.Count)], soundeffectvolume, 0.5f);

				Animaattori(AnimationACTION);
			}
			// Kokeillaan suorittaa animaatio sen mukaan mita InteractionObject on nimeltaan
			if (objectToActivate == "WindMill" && Input.GetButton("InteractToby"))
			{
				Animaattori(AnimationINTERACTIONwindmill);
			}
			else if (Input.GetButtonDown("InteractToby"))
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



			// Gravity eli painovoima, se lisataan Velocity objectiin ja kerrotaan frame rated arvolla jotta
			//pelaaja ei tee erinikoisia loikkia ja laskuja.
			velocity.y += gravity * Time.deltaTime;



			// Tata controlleria kutsutaan aina kun pelaaja tai muu objekti liikkuu
			// Kontroller checkkaa mita ollaan hittiboksilla rajattujen rayhjen avulla ja saadaan feedbackkia mihin ollaan menossa ja mista.
			controller.Move(velocity * Time.deltaTime, input);



			// Tassa ollaan tekemassa (tarkistuksia) ja asetetaan speedi nollaan niin kerta kun ollaan niita vastaan
			if (controller.collisions.above || controller.collisions.below)
			{
				velocity.y = 0;
			}
		}
		// The flags set here are read on the next step.
		CollisionDetector(controller.collisions.VerticalCollision, controller.collisions.HorizontalCollision);
	}

	public void ActiveObject(string tag)
	{
		objectToActivate = tag;
	}


	/// <summary>
	/// Same tag rules as PlayerBig. Ground tags set jumpIsAllowed (and clear mushroomTouch) and
	/// "Mushroom" sets mushroomTouch, only while touching below. Other tags leave the flags unchanged.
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

		// This runs after the vertical check and can overwrite its result.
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
