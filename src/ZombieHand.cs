/*
 * Shows the sprite on this object or a parent while a Player stays in this trigger, hides it when
 * the player leaves, and logs each change.
 */
using UnityEngine;

public class ZombieHand : MonoBehaviour
{
    
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            Debug.Log("zombie On");
            GetComponentInParent<SpriteRenderer>().enabled = true;
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            Debug.Log("zombie Off");
            GetComponentInParent<SpriteRenderer>().enabled = false;
        }
    }
}
