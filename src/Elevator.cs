/*
 * Lifts the scene object named Elevator at 3 units per second once a Player-tagged collider enters
 * this trigger; the move flag is never cleared.
 */
using UnityEngine;

public class Elevator : MonoBehaviour
{
    bool move;

    float up = 0.6f;
    float down = -6.23f;
    float speed = 3;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            move = true;
        }
    }

    void Update()
    {
        if (move)
        {
            GameObject ge = GameObject.Find("Elevator");
            // The height is checked before moving, so the final step can carry y slightly above
            // 0.6.
            if (ge.transform.localPosition.y <= up)
                ge.transform.Translate(Vector2.up * Time.deltaTime * speed);
        }
    }
}
