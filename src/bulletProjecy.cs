/*
 * Fires a projectile from this object toward the mouse's world position on each left click, with
 * the prefab and sound picked from Packet.gunNum. After the shot, each frame updates the prefab
 * choice, turns gunNum 3 into the shared balanced flag and resets it to 0, and for gunNum 1 or 2
 * starts a timer that sets it back to 0 after five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class bulletProjecy : MonoBehaviour
{
    public GameObject bullet0; //Bullet prefab
    public GameObject bullet1; //Bullet prefab
    public GameObject bullet2; //Bullet prefab

    public AudioClip[] sounds;

    GameObject bulletType;
    /// <summary>
    /// Static, so every instance shares it; each instance's Start resets it to false, and only
    /// gunNum 3 sets it to true.
    /// </summary>
    public static bool balanced;

    bool waiting;
    public float speed = 5f; //Moving speed of the bullet
    // Start is called before the first frame update
    void Start()
    {
        balanced = false;
        bulletType = bullet0;
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(Packet.gunNum);
        if (Input.GetMouseButtonDown(0)) //this checks if LMB gets clicked
        {
            Vector2 targetPos = Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
            Vector2 myPos = new Vector2(transform.position.x, transform.position.y);
            Vector2 direction = targetPos - myPos;
            direction.Normalize(); //Makes the bullet's speed consistent
            // Uses the prefab chosen in an earlier frame, because BulletType runs after this
            // block; the prefab needs a Rigidbody2D.
            GameObject bullet = Instantiate(bulletType, myPos, Quaternion.identity); //Instantiating the bullet
            bullet.GetComponent<Rigidbody2D>().velocity = direction * speed; //bullet movement
        }

        // Sound index differs from gunNum: 0 plays sounds[0], 1 plays sounds[2] and 2 plays
        // sounds[1], so sounds needs at least three clips.
        if (Input.GetMouseButtonDown(0) && Packet.gunNum == 2) //this checks if LMB gets clicked
        {
            GetComponent<AudioSource>().PlayOneShot(sounds[1]);
        }

        if (Input.GetMouseButtonDown(0) && Packet.gunNum == 0) //this checks if LMB gets clicked
        {
            GetComponent<AudioSource>().PlayOneShot(sounds[0]);
        }

        if (Input.GetMouseButtonDown(0) && Packet.gunNum == 1) //this checks if LMB gets clicked
        {
            GetComponent<AudioSource>().PlayOneShot(sounds[2]);
        }


        BulletType();

        if ((Packet.gunNum == 1 || Packet.gunNum == 2) && !waiting)
        {
            // Starts one timer while gunNum is 1 or 2; it sets it back to 0 five seconds after
            // that weapon was picked up.
            StartCoroutine(Wait());
        }
    }

    void BulletType()
    {
        if (Packet.gunNum == 0)
        {
            bulletType = bullet0;
        }

        if (Packet.gunNum == 1)
        {
            bulletType = bullet1;
        }

        if (Packet.gunNum == 2)
        {
            bulletType = bullet2;
        }

        if (Packet.gunNum == 3)
        {
            balanced = true;
            Packet.gunNum = 0;
        }
    }

    IEnumerator Wait()
    {
        waiting = true;
        yield return new WaitForSeconds(5f);
        Packet.gunNum = 0;
        waiting = false;
    }
}
