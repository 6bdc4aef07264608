using UnityEngine;

public class RenderPacket : MonoBehaviour
{
    public GameObject bullet0, bullet1, bullet2;
    GameObject newBullet;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        RenderBullet();
    }
    void RenderBullet()
    {
        if (Packet.gunNum == 1 && newBullet == null)
        {
            newBullet = Instantiate(bullet0);
            newBullet.transform.position = transform.position;
        }
        else if (Packet.gunNum != 1 && newBullet != null)
        {
            Destroy(newBullet);
            newBullet = null;
        }
    }
}
