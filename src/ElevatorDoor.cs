/*
 * Removes this door when a Player touches it, but only once the EntreeKey preference exists.
 */
using UnityEngine;

public class ElevatorDoor : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            if (PlayerPrefs.HasKey("EntreeKey")) Destroy(gameObject);
        }
    }
}
