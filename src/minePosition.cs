using UnityEngine;

public class minePosition : MonoBehaviour
{
    public GameObject mine;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (mineButton.fire)
        {
            GameObject tempObj = Instantiate(mine);
            tempObj.transform.position = transform.position;
            mineButton.fire = false;
        }
    }
}
