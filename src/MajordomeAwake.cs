/*
 * Drives an Animator from a Player trigger. While the player is inside, Light is on, StopIdle is
 * off and the bullePenseeMajordome sprite is shown. On exit the bubble is hidden and both flags
 * flip back.
 */
using UnityEngine;

public class MajordomeAwake : MonoBehaviour
{
    public Animator anim;
    bool playOneTime;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            anim.SetBool("Light", true);
            anim.SetBool("StopIdle", false);
        }

    }
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            anim.SetBool("Light", true);
            anim.SetBool("StopIdle", false);
            // The bubble is enabled only from the stay callback, not on enter.
            GameObject.Find("bullePenseeMajordome").GetComponent<SpriteRenderer>().enabled = true;


        }

    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            GameObject.Find("bullePenseeMajordome").GetComponent<SpriteRenderer>().enabled = false;
            anim.SetBool("StopIdle", true);
            anim.SetBool("Light", false);

        }

    }
}
