/*
 * Spawns a 6-by-4 invader grid and resets the shared PlayerPrefs state. Each frame it then
 * advances the InvaderDown phases and handles game over.
 */
using UnityEngine;


public class InvaderSetup : MonoBehaviour
{
    public Transform invader;
    public Transform invbase;
    public AudioSource ended;

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < 24; i++)
        {
            // For i 0 to 23, x runs 1 to 6 by column and y is 2, 2.75, 3.5 or 4.25 by row; for
            // example, i 13 gives x 2, y 3.5.
            float x = (i % 6) + 1;
            float y = 2 + (i / 6) * 0.75f;
            
            Instantiate(invader, new Vector3(x,y,-0.4f), Quaternion.identity);
        }
        // A negative speed starts the grid moving left.
        PlayerPrefs.SetFloat("InvaderSpeed", -0.8f);
        PlayerPrefs.SetInt("Dead", 0);
        PlayerPrefs.SetInt("InvaderDown", 0);
    }



    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("InvaderDown") == 2) { PlayerPrefs.SetInt("InvaderDown", 1); }
        if (PlayerPrefs.GetInt("InvaderDown") == 3) {
            PlayerPrefs.SetInt("InvaderDown", 0);
            // After a drop, the direction flips and sideways motion resumes.
            PlayerPrefs.SetFloat("InvaderSpeed", -PlayerPrefs.GetFloat("InvaderSpeed"));
        }
        // Dead 5 plays the end sound once, since Dead becomes 6. Phase 6 with speed 0 freezes all
        // invaders.
        if (PlayerPrefs.GetInt("Dead") == 5) {
            ended.Play();
            PlayerPrefs.SetInt("Dead", 6);

            PlayerPrefs.SetInt("InvaderDown", 6);
            PlayerPrefs.SetFloat("InvaderSpeed", 0);
        }

    }
}
