/*
 * On press, clears the EntreeKey preference, moves the hero to the origin, reloads the active
 * scene and restores normal time after the freeze set by Mort.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class RestartGame : MonoBehaviour, IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        if(PlayerPrefs.HasKey("EntreeKey"))
        {
            PlayerPrefs.DeleteKey("EntreeKey");
        }
        GameObject.Find("hero").transform.position = new Vector3(0, 0, -1);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        Time.timeScale = 1;
    }
}
