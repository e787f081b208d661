using UnityEngine;

/// <summary>
/// Raises both players' jump multipliers only while both are inside this trigger at the same time.
/// </summary>
public class Mushroom : MonoBehaviour
{
    public bool playersmalltrigger;
    public bool playerbigtrigger;
    public GameObject PlayerSmallgameobject;
    public GameObject PlayerBiggameobject;
    PlayerSmall playersmallinst;
    PlayerBig playerbiginst;
    public float mushroomdoublejumpmultiplier;


    float originaljumpbig;
    float originaljumpsmall;

    // Use this for initialization
    void Start()
    {
        playersmallinst = PlayerSmallgameobject.GetComponent<PlayerSmall>();
        // The base multipliers are cached once. Another script changing mushRoomJumpMultiplier
        // while the boost is off gets overwritten by these cached values on the next step.
        originaljumpsmall = playersmallinst.mushRoomJumpMultiplier;
        playerbiginst = PlayerBiggameobject.GetComponent<PlayerBig>();
        originaljumpbig = playerbiginst.mushRoomJumpMultiplier;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (playersmalltrigger == true && playerbigtrigger == true)
        {
            // The bonus is added to the base value, not multiplied. For example, base 1 and bonus
            // 0.5 give 1.5.
            playersmallinst.mushRoomJumpMultiplier = originaljumpsmall+mushroomdoublejumpmultiplier;
            playerbiginst.mushRoomJumpMultiplier = originaljumpbig + mushroomdoublejumpmultiplier;
        }
        else
        {
            // This reset runs on every physics step, so two mushrooms in one scene would overwrite
            // each other's values.
            playersmallinst.mushRoomJumpMultiplier = originaljumpsmall;
            playerbiginst.mushRoomJumpMultiplier = originaljumpbig;
        }
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "PlayerSmall")
        {
            playersmalltrigger = true;
        }
        if (col.gameObject.name == "PlayerBig")
        {
            playerbigtrigger = true;
        }
    }
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.name == "PlayerSmall")
        {
            playersmalltrigger = false;
        }
        if (col.gameObject.name == "PlayerBig")
        {
            playerbigtrigger = false;
        }
    }
}
