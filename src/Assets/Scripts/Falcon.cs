/*
 * Moves the player with W/S or the up/down arrows and turns it with A/D or the left/right arrows,
 * keeping it inside a fixed screen box. Escape loads the menu scene. Contact with any trigger
 * collider clears the shared Score, returns the player to its start, relocates every listed meteor
 * and plays a sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Falcon : MonoBehaviour
{
    private Vector2 startingPosition;
    public float falconSpeed;
    public Score scoreScript;
    public AudioSource collisionSound;
    public Meteor[] Meteors;

    // Start is called before the first frame update
    void Start()
    {
        // Captured once at Start so each collision can return the player to where the scene placed
        // it.
        startingPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
        {
            // Translate works in local space, so "up" follows the rotation set by the turn keys.
            transform.Translate(Vector3.up * falconSpeed * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
        {
            transform.Translate(Vector3.down * falconSpeed * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
        {
            transform.Rotate(Vector3.forward, 180f * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {
            transform.Rotate(Vector3.forward, -180f * Time.deltaTime);
        }
        if(Input.GetKeyDown(KeyCode.Escape))
        { 
            SceneManager.LoadScene("Menu");
        }
        // Clamping runs after all of the frame's movement, so the player stays within x [-8.8,
        // 8.8] and y [-4.2, 4.2]; for example, (9.5, 0) becomes (8.8, 0).
        transform.position = new Vector2(Mathf.Clamp(transform.position.x, -8.8f, 8.8f), Mathf.Clamp(transform.position.y, -4.2f, 4.2f));
    }

    private void OnTriggerEnter2D(Collider2D collided)
    {
        scoreScript.ResetPoints();
        transform.position = startingPosition;
        for (int i = 0; i < Meteors.Length; i++)
        {
            Meteors[i].Reset();
        }
        collisionSound.Play();
    }
}
