using UnityEngine;

public class Packet : MonoBehaviour
{
    public static int gunNum = 0;
    private int rnd;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        rnd = Random.Range(1, 4);
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "bullet")
        {
            gunNum = rnd;
            Destroy(gameObject);
        }
    }
}
