using UnityEngine;

/// <summary>
/// Has no behaviour; it is a component with no logic.
/// </summary>
public class InvShotScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    
    }
}
