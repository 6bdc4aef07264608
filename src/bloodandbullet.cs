/*
 * Turns a projectile into an impact effect: on touching an object tagged enemy, wing or ground, it
 * spawns blood, wing blood or dust at its own position and destroys itself.
 */
using UnityEngine;

public class bloodandbullet : MonoBehaviour
{
    public GameObject bloodAnim, dustAnim, blood_wing;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// A collider has only one tag, so at most one effect spawns per contact.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "enemy")
        {
            GameObject bloodAnimHead = Instantiate(bloodAnim);
            bloodAnimHead.transform.position = transform.position;
            Destroy(gameObject);
        }
        if (col.tag == "wing")
        {
            GameObject bloodAnimWing = Instantiate(blood_wing);
            bloodAnimWing.transform.position = transform.position;
            Destroy(gameObject);
        }
        if (col.tag == "ground")
        {
            GameObject dustObj = Instantiate(dustAnim);
            dustObj.transform.position = transform.position;
            Destroy(gameObject);
        }
    }
}
