/*
 * Each left click spawns one effect at this object's position, chosen by the shared Packet.gunNum:
 * muzzle flash for 0, bomb flash for 1, laser explosion for 2.
 */
using UnityEngine;

public class LaserDot : MonoBehaviour
{
    public GameObject laserExplosion;
    public GameObject muzzleFlash;
    public GameObject bombFlash;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // Other gunNum values, such as 3, which Packet can set, spawn nothing.
        if (Input.GetMouseButtonDown(0) && Packet.gunNum == 2)
        {
            GameObject dot = Instantiate(laserExplosion);
            dot.transform.position = transform.position;
        }
        if (Input.GetMouseButtonDown(0) && Packet.gunNum == 1)
        {
            GameObject dot = Instantiate(bombFlash);
            dot.transform.position = transform.position;
        }
        if (Input.GetMouseButtonDown(0) && Packet.gunNum == 0)
        {
            GameObject dot = Instantiate(muzzleFlash);
            dot.transform.position = transform.position;
        }
    }
}
