using UnityEngine;

public class DestroyAudioOnExit : MonoBehaviour
{
    GameObject go;
    // Start is called before the first frame update
    void Start()
    {
        go = GameObject.FindWithTag("AudioSourcer");
    }

    public void destrulle()
    {
        print("destrullendoAudio");
        Destroy(go);
    }

    void Update()
    {
        
    }
}
