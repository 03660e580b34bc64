using UnityEngine;

public class DangerScript : MonoBehaviour
{
    public bool dangeron;
    float timer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (dangeron)
        {
            // Multiplying by 20 gives a fast blink. The sine is mapped from -1..1 to an alpha of
            // 0..1.
            timer += Time.deltaTime*20;
            Color c = GetComponent<SpriteRenderer>().color;
            c.a= (Mathf.Sin(timer) + 1) / 2;
            GetComponent<SpriteRenderer>().color = c;
        }
        else
        {
            // Kept fully transparent whenever no attack is being signalled.
            Color c = GetComponent<SpriteRenderer>().color;
            c.a = 0;
            GetComponent<SpriteRenderer>().color = c;
        }
    }
}
