using UnityEngine;

public class ChatScript : MonoBehaviour
{
    public float life = 6;


    // Start is called before the first frame update
    void Start()
    {
        // Only sets text when a TextMesh is present; the message falls back to "oops" if LastMsg
        // was never stored.
        if (GetComponent<TextMesh>() != null)
        {
            GetComponent<TextMesh>().text = PlayerPrefs.GetString("LastMsg", "oops");
        }
    }

    // Update is called once per frame
    void Update()
    {
        life -= Time.deltaTime;
        // Destroys the object once life has run down from 6 seconds.
        if (life < 0) { Destroy(this.gameObject); }
    }
}
