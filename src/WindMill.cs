/*
 * Lets the big player crank a windmill that pushes nearby balloons. While InteractMindy is held
 * inside the trigger, the animator shows the active state, and once per cooldown every
 * Airballoon-tagged body inside receives pushForce as an impulse. The trigger callbacks track
 * which balloons are inside and tell each player component which object is active.
 */
using System.Collections.Generic;
using UnityEngine;

public class WindMill : MonoBehaviour
{
	private GameObject FlyingBalloon;
	private Rigidbody2D ballbody;
	public float cooldown;
	bool isCooldown;
	public Vector2 pushForce;
	public BoxCollider2D Winb;
	bool Interaction;
	public GameObject playerBig;
	public GameObject playerSmall;
	public Animator animator;
    public float animationIDLE;
    public float animationACTIVE;

	/// <summary>
	/// Filled and emptied by the trigger callbacks; it holds only objects tagged Airballoon.
	/// </summary>
	private List<GameObject> balloons = new List<GameObject>();

    void Update() {
        if (Interaction == true)
        {
            if (Input.GetButton("InteractMindy"))
            {
                Animaattori(animationACTIVE);
                if (!isCooldown)
                {
                    isCooldown = true;
                    // The push happens on the first held frame, then at most once every cooldown
                    // seconds while the button stays down.
                    Invoke("Cooldown", cooldown);
					foreach(GameObject balloon in balloons) {
						balloon.GetComponent<Rigidbody2D>().AddForce(pushForce, ForceMode2D.Impulse);
					}
                }
            } else {
				Animaattori(animationIDLE);
			}
        }
    }

    private void Animaattori(float animationvalue) {
        animator.SetFloat("AnimationSwitchValue", animationvalue);
    }


    void Cooldown() {
        isCooldown = false;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
		if (col.name == "PlayerBig")
        {
            Interaction = true;
            playerBig.GetComponent<PlayerBig>().ActiveObject("WindMill");
        }
        // The small player is told about the windmill but does not set Interaction, so only the
        // big player can turn it.
        if (col.name == "PlayerSmall")
        {
            playerSmall.GetComponent<PlayerSmall>().ActiveObject("WindMill");
        }
		if (col.gameObject.tag == "Airballoon")
		{
			balloons.Add(col.gameObject);
			Debug.Log(balloons.Count);
		}
	}

    private void OnTriggerExit2D(Collider2D col)
    {
		if (col.name == "PlayerBig")
        {
            Interaction = false;
            playerBig.GetComponent<PlayerBig>().ActiveObject(string.Empty);
        }
        if (col.name == "PlayerSmall")
        {
            playerSmall.GetComponent<PlayerSmall>().ActiveObject(string.Empty);
        }
		if (col.gameObject.tag == "Airballoon")
		{
			for(int i = 0; i < balloons.Count; i++) {
				if (balloons[i].Equals(col.gameObject)) {
					balloons.RemoveAt(i);
				}
			}
		}
	}
}
