using UnityEngine;

public class audio : MonoBehaviour
{
    public AudioClip[] sound;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && Packet.gunNum == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(sound[0]);
        }
        
    }
}
