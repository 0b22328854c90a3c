using UnityEngine;

/// <summary>
/// Moves vertically at speedUp or speedDown (speed where unset) and is destroyed outside stopDown..stopUp. It can also bounce between
/// limitDown and limitUp.
/// </summary>
public class VerticalEnemy : MonoBehaviour
{
    // Movement controls
    public float speed;
    public float speedUp;
    public float speedDown;
    public bool canMove = true;
    public bool needFlip = true;


    // Couper le mouvement
    public bool reverseY;
    public float stopDown;
    public float stopUp;
    public bool onColliderDestroy;
    public bool onDoorDestroy;

    //Aller retour
    public bool allerRetourY;
    public float limitDown;
    public float limitUp;
    public bool stopReverse;


    


    // Start is called before the first frame update
    void Start()
    {
        // Zero means unset, so speedUp and speedDown fall back to speed.
        if (speedUp == 0)
        {
            speedUp = speed;
        }
        if (speedDown == 0)
        {
            speedDown = speed;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (canMove == true)
        {
            // The sprite shows only once movement is allowed.
            if (GetComponent<SpriteRenderer>() != null)
            {
                GetComponent<SpriteRenderer>().enabled = true;
            }

            //Choper si il va vers le haut ou le bas
            if (reverseY == true)
            {
                transform.Translate(Vector2.up * Time.deltaTime * speedUp);
            }

            else
            {
                transform.Translate(Vector2.down * Time.deltaTime * speedDown);
            }

            //Detruire le sprite s'il depasse les limites

            if ((transform.localPosition.y >= stopUp) || (transform.localPosition.y <= stopDown))
            {
                if (gameObject != null)
                {
                    Destroy(gameObject);
                }


            }

            // A flip fires only if stopReverse starts opposite to reverseY. FlipIt toggles both
            // together, which keeps that pairing.
            if (allerRetourY)
            {

                if ((transform.localPosition.y <= limitDown) && stopReverse)
                {
                    FlipIt();
                }

                if ((transform.localPosition.y >= limitUp) && !stopReverse)
                    FlipIt();

            }
        }
    }

    void FlipIt()
    {
        reverseY = !reverseY;
        stopReverse = !stopReverse;
        // needFlip mirrors the sprite vertically by negating scale y.
        if (needFlip)
        {
            Vector3 flipScale = transform.localScale;
            transform.localScale = new Vector3(flipScale.x, -flipScale.y, flipScale.z);
        }
    }
    /// <summary>
    /// Each flag opts into removal on touching a Destroyer- or Porte-tagged collider.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (onColliderDestroy)
        {
            if (collision.gameObject.tag == "Destroyer")
                Destroy(gameObject);
        }

        if (onDoorDestroy)
        {
            if (collision.gameObject.tag == "Porte")
                Destroy(gameObject);
        }
    }

}
