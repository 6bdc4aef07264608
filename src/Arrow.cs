/*
 * Launches the object with one impulse along fv, then keeps its right axis pointing along its
 * velocity.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
    public Vector3 fv;
    // Start is called before the first frame update
    void Start()
    {
        // Turns by the signed angle between the right axis and fv.
        transform.Rotate(new Vector3(0f, 0f, Vector2.SignedAngle(transform.right, fv.normalized)));
        GetComponent<Rigidbody2D>().AddForce(fv, ForceMode2D.Impulse);
        
    }
    void FixedUpdate()
    {
        transform.Rotate(new Vector3(0f, 0f, Vector2.SignedAngle(transform.right, GetComponent<Rigidbody2D>().velocity.normalized)));
    }
}
