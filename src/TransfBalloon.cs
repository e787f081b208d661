/*
 * Scripts a tethered balloon ride for two players that begins once the static
 * Balloon.balloonLimitMet turns true. The balloon first glides to floatPosition. The big player
 * holding InteractMindy pulls the rope and makes it cuttable; the small player's ActionToby then
 * cuts it, parents both players to the balloon and sends it to flyPosition, where scene 2 is
 * loaded. The trigger callbacks keep the two inside flags that gate each step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Transfballoon : MonoBehaviour {
	public GameObject PlayerSmall;
	public GameObject PlayerBig;			
	Rigidbody2D TheBalloon; // Reference to Rigidbody2D
	public Vector2 floatPower;//Nostovoima titaniumisessa
	public Vector2 smallfloatPower;//Nostovoima toby-tilassa
	public BoxCollider2D ballWall;
	public Vector3[] position = new Vector3[2];

	private bool makeOnce = false;
	public float ballWallOffsetX;
	public float ballWallOffsetY;
	//Boundaries
	public float BoundarieX;
	public float BoundarieY;


	//Nostaminen
	public float basketFlightSpeed;
	public Vector3 ropePullPosition;
	public GameObject rope;
	public GameObject floatPosition;
	public GameObject flyPosition;
	public GameObject ropeUnpulledPosition;
	public GameObject ropePulledPosition;
	public BoxCollider2D entranceBoxCollider;

	//Toiminnot
	public bool cutable= false;
	public bool isFlyiable = false;	// pallo Nostaa alusta ylöspäin
	public bool isFlying = false;	// pallo lhtee lentöön

	/// <summary>
	/// startTime, journeyLenth and destination describe the current glide and are reset together
	/// whenever a new target is chosen.
	/// </summary>
	private float startTime;
	private float journeyLenth;
	private Vector3 destination;
	public bool playerSmallInside = false;
	public bool playerBigInside = false;
   
	// Use this for initialization
	void Start () {
		TheBalloon = GetComponent<Rigidbody2D> ();
		destination = transform.position;
    }
	
	    // Update is called once per frame
	void Update () {
        if(Balloon.balloonLimitMet == true)
         {
            // Runs once, because isFlyiable is never cleared: the glide toward floatPosition
            // starts on the first frame the limit is met.
            if (isFlyiable == false)
            {
                Debug.Log("ready to fly");
                startTime = Time.time;
                journeyLenth  = Vector3.Distance(transform.position, floatPosition.transform.position);
                destination = floatPosition.transform.position;
                isFlyiable = true;
            }
            if (playerBigInside == true && rope != null && (Input.GetButton("InteractMindy") || Input.GetAxisRaw("InteractMindy") > 0.2f))//mindy
            {
                cutable = true; //Toby pystyy leikkaamaan. Tästä eteenpäin pallo instantoituu liikkeelle.                        
                // Lerp with 0.5 halves the distance to the target each frame, so the rope eases in
                // rather than snapping into place.
                rope.transform.position = Vector3.Lerp(rope.transform.position, ropePulledPosition.transform.position, 0.5f);
            }
            else if (cutable == true && rope != null)//palautetaan paini alkuasentoon, jos pallo liikkelle lähdetty
            {
                rope.transform.position = Vector3.Lerp(rope.transform.position, ropeUnpulledPosition.transform.position, 0.5f);
                // Vector3 == is approximate in Unity, so the repeated halving eventually counts as
                // arrival and cutable clears.
                if (rope.transform.position == ropeUnpulledPosition.transform.position)
                {
                    cutable = false;
                }
            }
            if (playerSmallInside == true && cutable == true)//toby
            {
                if (Input.GetButton("ActionToby") || Input.GetAxisRaw("ActionToby") > 0.2f)
                {
                    // The rope lingers for half a second before removal; once it is gone, the rope
                    // != null checks above skip it.
                    Destroy(rope, 0.5f);
                    PlayerBig.transform.SetParent(transform); //auttaa kun reagdoll menee
                    PlayerSmall.transform.SetParent(transform);
                    entranceBoxCollider.enabled = true;
                    startTime = Time.time;
                    journeyLenth = Vector3.Distance(transform.position, flyPosition.transform.position);
                    isFlying = true;
                  
                }
            }
            // isFlying acts as a one-frame signal that switches the destination to flyPosition.
            if (isFlying == true)
            {
                cutable = false;
                Debug.Log("ishappeninghere");
                destination = flyPosition.transform.position; //lennossa
                isFlying = false;
            }
            
            // Lerps from the current position with t = elapsed * basketFlightSpeed / journeyLenth.
            // Lerp clamps t to 1, so with journeyLenth 10 and speed 2 the balloon sits on the
            // target after 5 seconds; before that, each frame it covers a growing fraction of the
            // remaining distance.
            Vector3 startposition = transform.position;
                float distCovered = (Time.time - startTime) * basketFlightSpeed;
                float fractionOfJourney = distCovered / journeyLenth;
                transform.position = Vector3.Lerp(startposition, destination, fractionOfJourney);
                Debug.Log(transform.position);
                Debug.Log(flyPosition.transform.position);
                // Reaching flyPosition, within the tolerance of Vector3 ==, loads build index 2.
                if (transform.position == flyPosition.transform.position)
                {
                    SceneManager.LoadScene(2);
                }
      }
 
    }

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
