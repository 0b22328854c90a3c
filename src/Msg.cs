using UnityEngine;
using UnityEngine.UI;

public class Msg : MonoBehaviour
{
    [SerializeField]
    public Text msgContenair;
    public string msg=string.Empty;

    void Start()
    {
        msgContenair.text = msg;
    }

    // Update is called once per frame
    void Update()
    {
        // Copied every frame so other scripts only assign msg.
        msgContenair.text = msg;
    }
}
