using UnityEngine;

/// <summary>
/// Spawns one bubble at the puddle's starting position every spawngoaltimer seconds.
/// </summary>
public class Puddle : MonoBehaviour
{
    public float spawngoaltimer;
    float spawntime;
    float spawntimerunner;

    Vector2 puddleposition;

    public GameObject bubbleprefab;
    public GameObject puddle;
    // Use this for initialization
    void Start()
    {
        // The position is cached once, so moving the puddle later does not move where bubbles
        // spawn.
        puddleposition = puddle.transform.position;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        Spawner();
    }
    void Spawner()
    {
        //laittaa aika float:n ajan mukaan. 
        spawntimerunner = Time.time;
        //kun aika float:ssa vähentää spawntimestä suurempi suuruus spawngoaltimer flodatiin niin siinä vaiheessa luo suojan ja asettaa uuden spawntiken.
        if (spawntimerunner - spawntime > spawngoaltimer)
        {
            Instantiate(bubbleprefab, puddleposition, Quaternion.identity);
            spawntime = spawntimerunner;
        }
    }
}
