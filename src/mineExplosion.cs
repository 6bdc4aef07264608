using UnityEngine;

public class mineExplosion : MonoBehaviour
{
    public GameObject mineExplosionAnim;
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
        if (col.tag == "enemy")
        {
            GameObject tempAnims = Instantiate(mineExplosionAnim);
            tempAnims.transform.position = transform.position;
            Destroy(gameObject);
        }
    }
}
