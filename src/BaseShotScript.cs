/*
 * Moves a shot up 6 units per second and destroys it above y 6. Any object tagged Alien within 0.3
 * units on both axes is destroyed along with the shot.
 */
using UnityEngine;

public class BaseShotScript : MonoBehaviour
{
   


    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {


        Vector3 pos= transform.position;
        pos.y += 6 * Time.deltaTime;
        transform.position = pos;

        if (pos.y > 6) { Destroy(gameObject); }
        GameObject[] aliens=GameObject.FindGameObjectsWithTag("Alien");
        foreach (GameObject alien in aliens)
        {
            Vector3 apos=alien.transform.position;
            Debug.Log(pos+":"+apos);
            float dist = 0.3f;
            if (apos.x > pos.x - dist && apos.x < pos.x + dist &&
                apos.y > pos.y - dist && apos.y < pos.y + dist)
            {
                Destroy(alien);
                Destroy(gameObject);

                // aliens.Length still counts the alien just hit. With the 24-invader grid, 19, 13,
                // 7 and 1 leave remainder 1, so speed grows 1.5 times after kills 6, 12, 18 and
                // 24. Multiplying keeps the current direction.
                if (aliens.Length % 6 == 1)
                {
                    PlayerPrefs.SetFloat("InvaderSpeed",PlayerPrefs.GetFloat("InvaderSpeed")*1.5f);
                }

            }

        }
        
    }
}
