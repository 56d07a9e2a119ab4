/*
 * Spawns a random NPC snake prefab at this object's position every spawnRate seconds, with
 * nextSpawn holding the time of the next attempt.
 */
using UnityEngine;

public class SnakeSpawner : MonoBehaviour
{
    public GameObject NPCSnake_1;
    public GameObject NPCSnake_2;
    public GameObject NPCSnake_3;
    public GameObject NPCSnake_4;
    public float spawnRate = 5f;
    private float nextSpawn;
    private int whatToSpawn;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.time > nextSpawn)
        {
            // Range(0, 5) gives 0 to 4, and 0 has no case, so about one attempt in five spawns
            // nothing.
            whatToSpawn = Random.Range(0, 5);
            switch (whatToSpawn)
            {
                case 1:  
                    Instantiate(NPCSnake_1, transform.position, Quaternion.identity);
                    break;

                case 2: 
                    Instantiate(NPCSnake_2, transform.position, Quaternion.identity);
                    break;

                case 3:
                    Instantiate(NPCSnake_3, transform.position, Quaternion.identity);
                    break;

                case 4:
                    Instantiate(NPCSnake_4, transform.position, Quaternion.identity);
                    break;
            }

            // This is set after every attempt, even one that spawned nothing. Since nextSpawn
            // starts at 0, the first attempt comes as soon as Time.time passes zero.
            nextSpawn = Time.time + spawnRate;
        }
    }
}
