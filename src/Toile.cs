/*
 * Slows the hero inside a web. Start saves PlayerControl's moveForce. Each stay frame sets it to
 * 150 and lets the spider move. Exit restores the saved force, stops the spider and stops the
 * sound.
 */
using UnityEngine;

public class Toile : MonoBehaviour
{
    private float moveForce;
    AudioSource audioData;
    // Start is called before the first frame update
    void Start()
    {
        // Exit restores whatever value is read here, so it needs to be the hero's normal force.
        moveForce = GameObject.Find("hero").GetComponent<PlayerControl>().moveForce;
        audioData = GetComponent<AudioSource>();
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == ("Player"))
        {
            audioData.Play();
        }
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == ("Player"))
        {
            GameObject.Find("hero").GetComponent<PlayerControl>().moveForce = 150f;
            GameObject.Find("spider").GetComponent<SpiderControl>().canMove=true;
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == ("Player"))
        {
            GameObject.Find("hero").GetComponent<PlayerControl>().moveForce = moveForce;
            GameObject.Find("spider").GetComponent<SpiderControl>().canMove = false;
            audioData.Stop();
        }
    }
}
