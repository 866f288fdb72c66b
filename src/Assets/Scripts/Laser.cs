using UnityEngine;

public class Laser : MonoBehaviour
{
    public float laserSpeed;
    public float laserSpan = 2f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.up * laserSpeed * Time.deltaTime);
        // The guard makes Destroy run only once, at the frame laserSpan first reaches zero.
        if (laserSpan > 0)
        {
            laserSpan -= Time.deltaTime;
            if (laserSpan <= 0)
            {
                Destroy(gameObject);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D hitInfo)
    {
        Meteor meteor = hitInfo.GetComponent<Meteor>();
        if (meteor != null)
        {
            meteor.TakeDamage(1);
        }
        // The laser is removed on any trigger contact, not only on meteors.
        Destroy(gameObject);
    }
}
