/*
 * Each physics step aims the object with a look rotation along the mouse-to-object direction, then
 * keeps only the z angle so it turns within the 2D plane.
 */
using UnityEngine;

public class shot22 : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform gun;

    void Start()
    {
        GetComponent<Rigidbody2D>().angularVelocity = 0f;
    }



    private void FixedUpdate()
    {
        transform.rotation = Quaternion.LookRotation(transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector3.forward);
        transform.eulerAngles = new Vector3(0.0f, 0.0f, transform.eulerAngles.z);
    }

    void Update()
    {

        
        
    }

}
