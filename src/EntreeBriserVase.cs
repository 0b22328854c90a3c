/*
 * When a Vase-tagged object enters, plays the break clip on the vase's own AudioSource and hides
 * its sprite, then reveals the EntreeKey object and lets it be taken.
 */
using UnityEngine;

public class EntreeBriserVase : MonoBehaviour
{
    public AudioClip BriserVase;
    AudioSource audioSource;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Vase")
        {
            collision.gameObject.GetComponent<AudioSource>().PlayOneShot(BriserVase,1);
            collision.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            Debug.Log("key appear");
            GameObject.Find("EntreeKey").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("EntreeKey").GetComponent<PrendreObjet>().canTake = true;
        }

    }
}
