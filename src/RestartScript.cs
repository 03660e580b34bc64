/*
 * While R is held, this reloads the scene for the current level: 1 MainGame, 2 KongGame, 3
 * InvaderGame. Other levels do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        transform.RotateAround(new Vector3(0, 1, 0), 3.14159f);
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is checked every frame, so the load happens on any frame R is down, not only on
        // the press.
        if (Input.GetKey(KeyCode.R)) {
            if (PlayerPrefs.GetInt("currlevel") == 1)
            {
                SceneManager.LoadScene("MainGame");
            }
            if (PlayerPrefs.GetInt("currlevel") == 2)
            {
                SceneManager.LoadScene("KongGame");
            }
            if (PlayerPrefs.GetInt("currlevel") == 3)
            {
                SceneManager.LoadScene("InvaderGame");
            }
        
        }
    }
}
