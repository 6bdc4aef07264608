using UnityEngine;

public class Destroy : MonoBehaviour
{
    public float destroyTime;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        OnDestroy();
    }
    void OnDestroy()
    {
        Destroy(gameObject, destroyTime);
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "enemyTag")
        {
            Destroy(gameObject);
        }
    }
}
