using UnityEngine;

public class HealthBarScript : MonoBehaviour
{
    public float health = 100;
    float disphealth;
    public float sign; //-1 or 1

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // The displayed value eases toward health, closing about the gap times deltaTime each
        // frame.
        disphealth += (health - disphealth) * Time.deltaTime;
    
        // Scale and offset move together so the bar shrinks toward the outer edge given by sign.
        transform.position = new Vector3(sign * (0.95f + 3.25f * disphealth / 100), transform.position.y, transform.position.z);
        transform.localScale= new Vector3(0.1f + 34.9f *disphealth / 100, transform.localScale.y, transform.localScale.z);
    }
}
