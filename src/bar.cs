using UnityEngine;

public class bar : MonoBehaviour
{
    public GameObject BAR;
    int barLives;
    // Start is called before the first frame update
    void Start()
    {
        barLives = 5;
        BAR.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "bullet")
        {
            barLives--;
            if(barLives == 0)
            {
                BAR.SetActive(true);
            }
        }
    }
}
