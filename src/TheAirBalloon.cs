using UnityEngine;

/// <summary>
/// Floating balloon that is pushed by FloatForce every physics step and removed once it leaves the
/// height band.
/// </summary>
public class TheAirBalloon : MonoBehaviour {
	Rigidbody2D Balloon;
	public int spawn;
	public Animator TheAirBalloonAnim;
	public int Fly= 1;
	public Vector2 FloatForce;
	public float balloonMaxFlyHeight;
	public float balloonMinFlyHeight;


	// Use this for initialization
	void Start () {
		TheAirBalloonAnim.SetInteger ("ActionAirball", spawn);
		TheAirBalloonAnim.SetInteger ("ActionAirball", Fly);
		Balloon = GetComponent<Rigidbody2D> ();


	}
	
	// FixedUpdate is called on every physics step
	void FixedUpdate () {
		Balloon.AddForce (FloatForce, ForceMode2D.Force);
		destroyBalloon ();
	}

	/// <summary>
	/// Heights exactly on balloonMinFlyHeight or balloonMaxFlyHeight keep the balloon.
	/// </summary>
	void destroyBalloon(){
		if (this.transform.position.y > balloonMaxFlyHeight) {
			Destroy (gameObject);
		}
		if (transform.position.y < balloonMinFlyHeight) {
			Destroy (gameObject);
		}
	}
}
