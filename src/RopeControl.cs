using UnityEngine;

/// <summary>
/// Lives on the hero. Touching a Rope-tagged trigger hangs him on it: he follows the rope until
/// mJump lets go. PlayerControl gives the jump itself.
/// </summary>
public class RopeControl : MonoBehaviour
{
    public bool mJump;
    Transform rope;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Rope")
        {
            rope = collision.transform;
        }
    }

    void Update()
    {
        if (mJump) rope = null;
        if (rope != null) transform.position = rope.position;
    }
}
