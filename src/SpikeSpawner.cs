/*
 * While the player stands in this trigger, a coroutine spawns a spike prefab beneath the hero at
 * random intervals and enables its SpikeTranslation. Leaving the trigger stops the coroutine and
 * clears actif.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpikeSpawner : MonoBehaviour
{
    public float interval;
    public bool actif = true;
    public GameObject prefab;
    public float offSet;

    IEnumerator lancerPieux()
    {
        Debug.Log("Spike");
        while (actif) { 
            // The random value overwrites any interval set in the Inspector, so each wait lasts
            // between 0.5 and 1.5 seconds.
            interval = Random.Range(0.5f, 1.5f);
            yield return new WaitForSeconds(interval);
        Debug.Log("Spike2");
        Vector3 playerPosition = GameObject.Find("hero").transform.position;
        // Spawned at y -11 and offSet to the left of the hero, e.g. hero x 4 with offSet 2 gives x
        // 2.
        GameObject PieuxToSpawn = Instantiate(prefab,
                                              new Vector2(playerPosition.x - offSet, -11),
                                             Quaternion.identity);
        PieuxToSpawn.transform.localScale = new Vector3(2, 2, 0);
        PieuxToSpawn.GetComponent<SpikeTranslation>().enabled = true;
    }
 }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            actif = true;
            // The coroutine is started by name so that the exit handler can stop it by the same
            // name.
            StartCoroutine("lancerPieux");
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            StopCoroutine("lancerPieux");
            actif = false;
        }
    }
}
