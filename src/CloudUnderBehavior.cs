using UnityEngine;

public class CloudUnderBehavior : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerEnter2D(Collider2D col)
	{
        if (col.gameObject.tag == "Player")
        {
            // A Player touching this child trigger removes the whole parent cloud.
            Destroy(transform.parent.gameObject);
        }
	}
}
