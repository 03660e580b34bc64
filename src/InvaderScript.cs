/*
 * Moves one invader by shared PlayerPrefs state: InvaderSpeed sets horizontal speed and direction,
 * and InvaderDown is the phase. Phases 0 and 2 move sideways, 1 and 3 drop 0.75, and 5 or more
 * freeze. Invaders raise the phase; InvaderSetup advances it on each of its frames, so the whole
 * grid moves together.
 */
using UnityEngine;

public class InvaderScript : MonoBehaviour
{
    float oldy;
    bool wassideways = true;
    float timer;
    int invpose;
    public Sprite[] invsprite;

    // Start is called before the first frame update
    void Start()
    {
        oldy = transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        float speed =PlayerPrefs.GetFloat("InvaderSpeed");
        float phase = PlayerPrefs.GetInt("InvaderDown");
        if (phase >= 5) {return; }
            Vector3 pos = transform.position;
        if (phase == 0 || phase == 2)
        {
            pos.x += speed*Time.deltaTime;
            // Any invader past x ±7 in its direction of travel sets phase 2, which InvaderSetup
            // turns into 1 (the drop).
            if (speed < 0 && pos.x < -7) { PlayerPrefs.SetInt("InvaderDown", 2); }
            if (speed > 0 && pos.x > 7) { PlayerPrefs.SetInt("InvaderDown", 2); }
            wassideways = true;
        }
        else if (phase == 1 || phase == 3)
        {
            // oldy is taken only on the first drop frame, so each invader ends exactly 0.75 below
            // where its drop began.
            if (wassideways) { oldy = pos.y; }
            wassideways = false;
            pos.y -= Time.deltaTime;
            if (pos.y < oldy - 0.75)
            {
                pos.y = oldy - 0.75f;

                // Phase 3 makes InvaderSetup reverse the speed and resume sideways motion. An
                // invader ending below y -3.3 kills the player and sets Dead to 5.
                PlayerPrefs.SetInt("InvaderDown", 3);
                if (pos.y < -3.3)
                {
                    GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
                    players[0].GetComponent<GuyScript>().InvFatality();
                    players[0].GetComponent<GuyScript>().PlayerHealthScript.health = 0;
                    PlayerPrefs.SetInt("Dead", 5);
                    Destroy(gameObject);
                }

            }

        }
        // Sprites swap every 0.5 units of accumulated |speed|×time, so faster invaders animate
        // faster; at 0.8 that is every 0.625 s.
        timer += Mathf.Abs(speed) * Time.deltaTime;
        if (timer > 0.5f)
        {
            invpose = 1 - invpose;
            GetComponent<SpriteRenderer>().sprite = invsprite[invpose];
            timer = 0;

        }

        transform.position = pos;
    }
}
