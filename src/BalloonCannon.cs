using UnityEngine;


/// <summary>
/// Floor pad. A Player entering the trigger presses the bellows and asks for one balloon per press.
/// </summary>
public class BalloonCannon : MonoBehaviour

{

	public float spawngoaltimer;
    private float spawntime;
    private float spawntimerunner;
	private bool buttonPressed = false;

	public int SpawnPointOffsetX;
	public int SpawnPointOffsetY;

	private bool col = false;
    public bool kolli;
    public bool riggeri;

    public GameObject airBall;
    public GameObject Cannon;

	public Animator BellowsAnim;

	public BoxCollider2D TheTrigger;

	public GameObject Playerbig;
    public GameObject Playersmall;

	public float TriggerGoalTime;

	private float triggerTime;
	private float triggertimeRunner;
	private bool TriggerPosib = true;

	private GameObject airBalloon;
	private Rigidbody2D ballbody;
	private Vector2 CannonPosition;
	private Vector2 TriggerPosition;
	private Vector2 Triggersize;

	private int pressed = 1;
	private int unpressed = 2;
	private int idle = 0;



    // Start is called before the first frame update
    void Start()
    {
    	triggertimeRunner = Time.time;
		CannonPosition = Cannon.transform.position;
		TriggerPosition = TheTrigger.offset;
		Triggersize = TheTrigger.size;

    }

    // Update is called once per frame
	void Update()
	{
		// Jos triggeri on true ja painike ei ole pressed niin asetetaan se ykkosen arvoon ja kutsutaan Spawneria.
		if (col && !buttonPressed)
		{
			buttonPressed = true;

			if (buttonPressed)
			{
				Debug.Log("Nappia On Painettu");
				Spawner();
			}
		}

		// Kun ne ei enaa ole kosketuksissa painike asetetaa unpressille.
		else if (!col)
		{
			buttonPressed = false;
		}
	}

    void Spawner()
    {
		spawntimerunner = Time.time;

        //Luodaan vain ilmapalloja jos luontiaika on tietynverran valittynyt
        if (spawntimerunner - spawntime > spawngoaltimer)
		{
			// Luo uuden airBalloon prefabin ja lisaa maaritetyn offsetin samalla
			airBalloon = Instantiate(airBall, new Vector2(CannonPosition.x + SpawnPointOffsetX, CannonPosition.y + SpawnPointOffsetY), Quaternion.identity);
			spawntime = spawntimerunner;
		}
    }
	
	
	void OnTriggerEnter2D(Collider2D colli)
	{
		if(colli.tag == "Player")
		{
			// Animator int "ActionBellows" is 1 for pressed and 2 for released.
			BellowsAnim.SetInteger("ActionBellows" , pressed);
			col = true;			
		}
	}


	void OnTriggerExit2D(Collider2D colli)
	{
		if(colli.tag == "Player")
		{
			BellowsAnim.SetInteger("ActionBellows" , unpressed);	
			col = false;
		}
	}

	
}
