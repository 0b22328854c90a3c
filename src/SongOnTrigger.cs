/*
 * Plays Song once on this object's AudioSource when a Player enters, or when any collider enters
 * if everything is set.
 */
using UnityEngine;

public class SongOnTrigger : MonoBehaviour
{
    public bool everything;
    public AudioClip Song;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player"|| everything)
        {
            GetComponent<AudioSource>().PlayOneShot(Song);
        }
    }
}
