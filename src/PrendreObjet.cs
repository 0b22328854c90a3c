using UnityEngine;

/// <summary>
/// A takeable object. Once canTake is set, the player's touch stores a PlayerPrefs key named after
/// the object (EntreeKey opens ElevatorDoor) and removes it.
/// </summary>
public class PrendreObjet : MonoBehaviour
{
    public bool canTake;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player" && canTake)
        {
            PlayerPrefs.SetInt(gameObject.name, 1);
            Destroy(gameObject);
        }
    }
}
