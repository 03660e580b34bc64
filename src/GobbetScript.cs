using UnityEngine;

public class GobbetScript : MonoBehaviour
{
    Vector3 velocity;
    float rot;
    float life = 3;
    // Start is called before the first frame update
    void Start()
    {
        velocity.x = Random.Range(-4f, 4f);
        velocity.y = Random.Range(-4f, 4f);

        rot = Random.Range(-4f, 4f);
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 pos = this.transform.position;
        // Gobbets fly at twice their velocity and are pulled down by 4 units per second squared.
        // Each one is destroyed after 3 seconds.
        pos += velocity * Time.deltaTime*2;
        velocity.y -= 4 * Time.deltaTime;
        transform.position = pos;
        transform.RotateAround(transform.position, new Vector3(0, 0, 1), rot);
        life -= Time.deltaTime;
        if (life < 0) { Destroy(gameObject); }
    }
}
