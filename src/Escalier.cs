/*
 * Shrinks the circle collider on this object or a parent to radius 0.1 while inside an
 * Escalier-tagged trigger, and sets it back to 0.37 on exit.
 */
using UnityEngine;
public class Escalier : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Escalier")
        {
            GetComponentInParent<CircleCollider2D>().radius = 0.1f;
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Escalier")
        {
            GetComponentInParent<CircleCollider2D>().radius = 0.37f;
        }
    }
}
