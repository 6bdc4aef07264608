using UnityEngine;
using UnityEngine.UI;

public class LivesPlayer : MonoBehaviour
{
    private Text lives;
    public static int livesValue = 3;
    // Start is called before the first frame update
    void Start()
    {
        lives = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        lives.text = "LİVES : " + livesValue;
    }
}
