using UnityEngine;

public class Spawner : MonoBehaviour
{
    public GameObject enemy;
    public float spawnMin = 1f, spawnMax = 1f;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("Spawn", 3f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Spawn()
    {
        if(LivesPlayer.livesValue > 0)
        {
            Instantiate(enemy, transform.position, Quaternion.identity);
            Invoke("Spawn", Random.Range(spawnMin, spawnMax));
        }
        
    }
}
