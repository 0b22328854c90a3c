using UnityEngine;

/// <summary>
/// Lives on the hero. Pushes him sideways by the Horizontal axis times moveForce, and up by
/// jumpForce while mJump is raised (JumpButton raises it for one frame a press).
/// </summary>
public class PlayerControl : MonoBehaviour
{
    public float moveForce;
    public float jumpForce;
    public bool mJump;

    void Update()
    {
        GetComponent<Rigidbody2D>().AddForce(new Vector2(Input.GetAxis("Horizontal") * moveForce, mJump ? jumpForce : 0));
    }
}
