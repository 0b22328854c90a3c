/*
 * Turns a UI button's press state into jump flags on the hero's PlayerControl and RopeControl,
 * checked once per frame. While echelle is set, holding the button sets the hero's vertical
 * velocity to speed. Otherwise a press raises mJump for one frame and then clears it, and the
 * pointer must be released before another jump.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class JumpButton : MonoBehaviour,IPointerDownHandler,IPointerUpHandler
{
    public float speed;
    public bool echelle;
    public bool mJump;
    /// <summary>
    /// i is 0 just after a jump starts, so the next frame with no new jump clears both mJump flags
    /// once and then sets i to 1.
    /// </summary>
    int i;
    private bool canJump;



    void Start()
    {
        canJump = true;
    }

    void Update()
    {
        if(echelle && ispressed)
            {
                canJump = true;
                GameObject.Find("hero").GetComponent<PlayerControl>().mJump = false;
                GameObject.Find("hero").GetComponent<Rigidbody2D>().velocity = new Vector2(0, speed);
                
            }
        else if (ispressed && canJump)
            {
                
                canJump = false;
                i = 0;
                GameObject.Find("hero").GetComponent<PlayerControl>().mJump = true;
                GameObject.Find("hero").GetComponent<RopeControl>().mJump = true;
                
            }
        else if(i==0)
            {
                GameObject.Find("hero").GetComponent<PlayerControl>().mJump = false;
                GameObject.Find("hero").GetComponent<RopeControl>().mJump = false;
                i = 1;
            }
    }
    private bool ispressed;
    public void OnPointerDown(PointerEventData eventData)
    {
        ispressed= true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        ispressed= false;
        canJump=true;        

    }
}
