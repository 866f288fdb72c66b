/*
 * Turns the cannon toward the mouse cursor every frame and spawns laser prefabs from the spawn
 * point. A timer limits the fire rate and is reset only when a shot is fired.
 */
using UnityEngine;

public class FalconCanon : MonoBehaviour
{
    public float timer;
    public float delayTime = 0.5f;
    public GameObject laserPrefab;
    public Transform spawnPoint;
    public AudioSource shootingSound;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void Update()
    {
        Vector3 mousePos = Input.mousePosition;
        mousePos = Camera.main.ScreenToWorldPoint(mousePos);
        mousePos.z = 0;
        Vector2 direction = mousePos - transform.position;
        // Atan2 measures from +x; subtracting from 90 and negating makes local up face the cursor.
        // For a cursor straight to the right, atan2 is 0, angle is 90 and the rotation is -90.
        float angle = 90f - Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(-angle, Vector3.forward);
        timer += Time.deltaTime;
        if (timer >= delayTime)
        {
            // Holding the right button fires once every delayTime; the left button fires only on
            // the frame it is pressed.
            if ((Input.GetMouseButton(1)) || (Input.GetMouseButtonDown(0)))
            {
                Instantiate(laserPrefab, spawnPoint.position, transform.rotation);
                shootingSound.Play();
                timer = 0;
            }
        }
    }
}
