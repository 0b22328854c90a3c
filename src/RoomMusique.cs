/*
 * Plays this object's AudioSource while a Player is inside its trigger and stops it on exit; with
 * no AudioSource, both callbacks do nothing.
 */
using UnityEngine;

public class RoomMusique : MonoBehaviour
{
    AudioSource audioData;

    void Start()
    {
        if (GetComponent<AudioSource>() != null) audioData = GetComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == ("Player"))
        {
            if (audioData != null) audioData.Play();
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == ("Player"))
        {
            if (audioData != null) audioData.Stop();

        }
    }
}
