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
    bool boostgiven;

    // Use this for initialization
    void Start()
    {
        playersmallinst = PlayerSmallgameobject.GetComponent<PlayerSmall>();
        // The base multipliers are cached once, and this mushroom's boost ends by writing them
        // back.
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
            boostgiven = true;
        }
        else if (boostgiven)
        {
            // Only the mushroom that gave the boost takes it back, so another mushroom's boost
            // stays.
            playersmallinst.mushRoomJumpMultiplier = originaljumpsmall;
            playerbiginst.mushRoomJumpMultiplier = originaljumpbig;
            boostgiven = false;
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
