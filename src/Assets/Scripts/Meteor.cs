/*
 * Steers a meteor toward its target each frame at a speed taken from the saved Difficulty
 * preference. When it is destroyed, or when the player collides, it jumps to a random point beyond
 * the screen edges, and a kill adds a point to the shared Score.
 */
using UnityEngine;
using UnityEngine.UI;

public class Meteor : MonoBehaviour
{
    public Transform targetTransform;
    public int health = 1;
    private float meteorSpeed;
    public Score scoreScript;
    public Vector2 startPosition;
    private float randX;
    private float randY;
    private Vector2 location;

    // Start is called before the first frame update
    void Start()
    {
        startPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 directions = targetTransform.position - transform.position;
        // Read every frame, so a value the menu slider saves takes effect here; 1 is used when
        // nothing is stored.
        meteorSpeed = PlayerPrefs.GetFloat("Difficulty", 1f);
        transform.up = directions;
        transform.Rotate(0f, 0f, 5f * Time.deltaTime);
        transform.Translate(Vector3.up * meteorSpeed * Time.deltaTime);
    }

    public void TakeDamage(int damage)
    {
        // Reset does not restore health, so with the default of 1 every later hit also resets the
        // meteor and scores a point.
        health = health - damage;
        if (health <= 0)
        {
            Reset();
            scoreScript.AddPoints();
        }
    }

    public void Reset()
    {
        randX = UnityEngine.Random.Range(-12f, 12f);
        randY = UnityEngine.Random.Range(-12f, 12f);
        // Rerolls until x falls outside [-8.5, 8.5] and y outside [-5.5, 5.5], which places the
        // meteor past the screen corners.
        while (randX >= -8.5f && randX <= 8.5f)
        {
            randX = UnityEngine.Random.Range(-12f, 12f);
        }
        while (randY >= -5.5f && randY <= 5.5f)
        {
            randY = UnityEngine.Random.Range(-10f, 10f);
        }
        location = new Vector2(randX, randY);
        transform.position = location;
    }
}
