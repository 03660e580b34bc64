/*
 * Moves the invader-level cannon left and right at 4 units/s within x -7 to 7. Space fires a
 * bullet from its position, with a sound, at most once per 0.3 s.
 */
using UnityEngine;

public class InvBaseScript : MonoBehaviour
{
    public Transform bullet;
    public AudioSource shot;
    float shotdelay = 0.3f;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // shotdelay keeps falling while no shot is fired, so the first press after a pause fires
        // at once.
        shotdelay -= Time.deltaTime;
        if (shotdelay < 0 && Input.GetKeyDown(KeyCode.Space)) {
            Instantiate(bullet, transform.position, Quaternion.identity);
            shotdelay = 0.3f;
            shot.Play(); }

        Vector3 pos=transform.position;

        if (Input.GetKey(KeyCode.LeftArrow)) { pos.x -= (4* Time.deltaTime);if (pos.x < -7) { pos.x = -7; } }
        if (Input.GetKey(KeyCode.RightArrow)) { pos.x += (4 * Time.deltaTime); if (pos.x > 7) { pos.x = 7; } }

        transform.position = pos;
    }
}
