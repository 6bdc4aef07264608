using UnityEngine;

public class Bomb : MonoBehaviour
{
    public GameObject explosion;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "ground"){
            GameObject expl = Instantiate(explosion);
            expl.transform.position = transform.position;
            Destroy(gameObject);
        }
    }
}
