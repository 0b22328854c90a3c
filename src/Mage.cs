using UnityEngine;

/// <summary>
/// Empty behaviour: attaching it to an object changes nothing at runtime.
/// </summary>
public class Mage : MonoBehaviour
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
