/*
 * Toggles the Main Camera's music from a button and stores the choice in the muted preference, so
 * it survives reloads; the button sprite shows the current state.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MuteMusique : MonoBehaviour, IPointerDownHandler
{

    private AudioSource sound;

    public Sprite btnNormal;
    public Sprite btnMuted;

    void Start()
    {
        sound = GameObject.Find("Main Camera").GetComponent<AudioSource>();
        // Only the key's presence matters; the stored value 1 is not read here.
        if(PlayerPrefs.HasKey("muted"))
        {
            sound.Stop();
            GetComponent<Image>().sprite = btnMuted;
        }
        else
        {
            GetComponent<Image>().sprite = btnNormal;
        }
        
    }
	
	/// <summary>
	/// Each press switches between playing and stopped and adds or deletes the key to match.
	/// </summary>
	public void OnPointerDown (PointerEventData eventData)
    {
        if (PlayerPrefs.HasKey("muted"))
        {
            sound.Play();
            GetComponent<Image>().sprite = btnNormal;
            PlayerPrefs.DeleteKey("muted");
        }
        else
        {
            sound.Stop();
            GetComponent<Image>().sprite = btnMuted;
            PlayerPrefs.SetInt("muted",1);
        }
    }
}
