/*
 * Drives an enemy sideways at a fixed speed while keeping its vertical velocity, and settles hits
 * by tag: bullets take one life, bomb bullets two, mines all; each kill scores one and spawns a
 * death effect, and a flag costs the player a life.
 */
using UnityEngine;

public class enemyController : MonoBehaviour
{
    public float speed;
    Rigidbody2D myrigidbody;
    public float lives;
    public GameObject deathAnim;
    // Start is called before the first frame update
    void Start()
    {
        // Overrides the Inspector value, so two bullets or one bomb bullet kill.
        lives = 2;
        myrigidbody = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        myrigidbody.velocity = new Vector2(speed, myrigidbody.velocity.y);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "bullet")
        {
            lives--;
            if (lives == 0)
            {
                Score.scoreValue++;
                Destroy(gameObject);
                // Destroy waits until frame end, so this transform is still readable here.
                deathAnims();

            }
        }
        if (col.tag == "bulletBomb")
        {
            lives = lives - 2;
            if (lives <= 0)
            {
                Score.scoreValue++;
                Destroy(gameObject);
                deathAnims();
            }
        }
        if(col.tag == "mine")
        {
            lives = 0;
            Score.scoreValue++;
            Destroy(gameObject);
            deathAnims();
        }
        if (col.tag == "flag")
        {
            LivesPlayer.livesValue--;
            Destroy(gameObject);
        }
    }
    void deathAnims()
    {
        GameObject deathObj = Instantiate(deathAnim);
        deathObj.transform.position = transform.position;
    }
}
