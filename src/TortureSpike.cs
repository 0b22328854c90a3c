/*
 * Moves a spike back and forth between limitLeft and limitRight, starting after offset seconds and
 * pausing at each end. It translates along Vector2.down at speedLeft when reverseX is set and
 * along Vector2.up at speedRight otherwise. It flips reverseX when local x crosses the limit for
 * the current direction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TortureSpike : MonoBehaviour
{
    public bool canMove;
    public bool reverseX;
    public float speedLeft = 10;
    public float speedRight = 2;
    public float limitLeft;
    public float limitRight;
    public float offset;
    private bool oneTime = true;
    private float pause;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Starter());
    }

    // Update is called once per frame
    void Update()
    {
        if (canMove)
        {

            if (reverseX)
            {
                transform.Translate(Vector2.down * Time.deltaTime * speedLeft);
                // pause is set before the limit checks, so the stop at limitRight lasts 3 seconds
                // and the stop at limitLeft lasts 1 second.
                pause = 3;
            }

            else
            {
                transform.Translate(Vector2.up * Time.deltaTime * speedRight);
                pause = 1;
            }

            if ((transform.localPosition.x <= limitLeft) && !reverseX)
            {
                StartCoroutine(StopIt());
                reverseX = true;
            }
            if ((transform.localPosition.x > limitRight) && reverseX)
            {
                StartCoroutine(StopIt());
                reverseX = false;
            }
        }
    }

    IEnumerator StopIt()
    {
        // Clearing canMove makes Update skip movement until pause seconds have passed.
        canMove = false;
        yield return new WaitForSeconds(pause);
        canMove = true;
    }

    IEnumerator Starter()
    {
        if (oneTime)
        {
            yield return new WaitForSeconds(offset);
            canMove = true;
            oneTime = false;
        }
        
    }
}
