using UnityEngine;

public class Gem : MonoBehaviour
{ 
    public int gem;
    // Start is called before the first frame update
    void Start()
    {
        // Start resets gem to zero, overriding any inspector value.
        gem = 0;
    }

}
