/*
 * Rolls a barrel rightward along a jittering ground line, wrapping from x 11 back to -11, and once
 * per pass hits the guy if he is low, making him dizzy and taking 10 health, floored at 5.
 */
using UnityEngine;

public class BarrelScript : MonoBehaviour
{
    bool strike = false;
    public GuyScript gs;
    public AudioSource aud;

    public HealthBarScript PlayerHealthScript;




    void Start()
    {
        // PlayerPrefs persists between scenes, so a leftover win flag is cleared here; otherwise
        // the barrel would start frozen.
        PlayerPrefs.SetInt("NoBarrel", 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("NoBarrel") == 1) { return; }

        Vector3 pos = this.transform.position;
        pos.x += 4 * Time.deltaTime;
        pos.y = -3.1f+ Random.Range(-0.05f, 0.05f);
        if (pos.x > 11)
        {
            pos.x = -11;
            strike = false;
        }

        transform.position = pos;
        // strike latches after the barrel passes x -0.8, so each pass checks the guy once; only
        // the wrap clears it.
        if (pos.x > -0.8 && strike == false)
        {
            // Only a guy below y -0.5 at that moment is hit, so a high enough jump clears the
            // barrel.
            if (gs.transform.position.y<-0.5)
            {
                gs.Dizzy();
                aud.Play();
                PlayerHealthScript.health -= 10;
                if (PlayerHealthScript.health < 5) { PlayerHealthScript.health = 5; }
            }
            strike = true;
        }
    }
}
