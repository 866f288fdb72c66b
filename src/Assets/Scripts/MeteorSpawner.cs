/*
 * Once Time.time passes nextSpawn, spawns one of three meteor prefabs at a random off-screen
 * point, then schedules the next spawn spawnRate seconds later. The first spawn waits for three
 * seconds of game time.
 */
using System;
using UnityEngine;

public class MeteorSpawner : MonoBehaviour
{
    public Meteor meteor1;
    public Meteor meteor2;
    public Meteor meteor3;
    private float randX;
    private float randY;
    private Vector2 location;
    public float spawnRate;
    private float nextSpawn = 3;
    private int meteorNumber;
    private Collider2D collision;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time > nextSpawn)
        {
            randX = UnityEngine.Random.Range(-12f, 12f);
            randY = UnityEngine.Random.Range(-12f, 12f);
            // This uses the same rejection sampling as Meteor.Reset: x is rerolled until |x| > 8.5
            // and y until |y| > 5.5.
            while (randX >= -8.5f && randX <= 8.5f)
            {
                randX = UnityEngine.Random.Range(-12f, 12f);
            }
            while (randY >= -5.5f && randY <= 5.5f)
            {
                randY = UnityEngine.Random.Range(-10f, 10f);
            }
            location = new Vector2(randX, randY);
            // The int overload excludes the upper bound, so it yields 1, 2 or 3 with equal chance,
            // one for each case.
            meteorNumber = UnityEngine.Random.Range(1, 4);
            switch (meteorNumber)
            {
                case 1:
                    Instantiate(meteor1, location, transform.rotation);
                    break;
                case 2:
                    Instantiate(meteor2, location, transform.rotation);
                    break;
                case 3:
                    Instantiate(meteor3, location, transform.rotation);
                    break;
            }
            // The next spawn is measured from now, so with spawnRate 2, a spawn at 10.1 s
            // schedules the next one for 12.1 s.
            nextSpawn = Time.time + spawnRate;
        }
    }
} 
