/*
 * Tells each player, matched by its collider's object name, that the rope is in reach by setting
 * its active object to "Rope" on trigger entry and to an empty string on exit.
 */
using UnityEngine;

public class Rope : MonoBehaviour
{
    public GameObject playerSmall;
    public GameObject playerBig;
    public bool interaction;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.name == "PlayerBig")
        {
            // Only the big player's presence is tracked in interaction.
            interaction = true;
            playerBig.GetComponent<PlayerBig>().ActiveObject("Rope");
        }
        if(col.name == "PlayerSmall")
        {
            playerSmall.GetComponent<PlayerSmall>().ActiveObject("Rope");
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.name == "PlayerBig")
        {
            interaction = false;
            playerBig.GetComponent<PlayerBig>().ActiveObject(string.Empty);
        }
        if (col.name == "PlayerSmall")
        {
            playerSmall.GetComponent<PlayerSmall>().ActiveObject(string.Empty);
        }
    }
}
