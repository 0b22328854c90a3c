/*
 * Tracks the player's lives and handles contact with Enemy-tagged triggers. Start hides the Game
 * Over image, its RestartGame handler and its text, and writes the life count to the Vies Msg. A
 * hit with lives left plays the death clip, moves the hero to respawnX, respawnY and loses a life.
 * A hit at zero shows Game Over and freezes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mort : MonoBehaviour
{
    private int vies = 10;
    public float respawnX;
    public float respawnY;
    public AudioClip Death;
    public float audioSpeed;
    private AudioSource audioSource;
    public AudioClip police;

    void Start()
    {
        GameObject.Find("Vies").GetComponent<Msg>().msg = "Life: " + vies;
        audioSource = GetComponent<AudioSource>();
        GameObject.Find("Game Over").GetComponent<Image>().enabled = false;
        GameObject.Find("Game Over").GetComponent<RestartGame>().enabled = false;
        GameObject.Find("Game Over").GetComponentInChildren<Text>().enabled = false;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Enemy")
        {
            // Starting from 10, the player survives ten hits; the eleventh arrives with vies at 0
            // and ends the game.
            if (vies > 0)
            {
                audioSource.PlayOneShot(Death,audioSpeed);
                GameObject.Find("hero").transform.position = new Vector3(respawnX, respawnY, -1);
                vies--;
                GameObject.Find("Vies").GetComponent<Msg>().msg="Life: " + vies;

            }
            else
            {
                audioSource.PlayOneShot(police);
                GameObject.Find("Game Over").GetComponent<Image>().enabled = true;
                GameObject.Find("Game Over").GetComponent<RestartGame>().enabled = true;
                GameObject.Find("Game Over").GetComponentInChildren<Text>().enabled = true;
                // With timeScale at 0, time-scaled updates halt until RestartGame sets it back to
                // 1.
                Time.timeScale = 0;
                GameObject.Find("Message").GetComponent<Msg>().msg="GAME OVER ! You've been arrested";
                GameObject.Find("hero").transform.position = new Vector3(0, 0, -1);
                Debug.Log("Game Over");
            }
        }
    }
}
