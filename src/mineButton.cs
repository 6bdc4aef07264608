/*
 * Requests one mine through the static fire flag and hides its button, which returns once
 * bulletProjecy.balanced becomes true.
 */
using UnityEngine;

public class mineButton : MonoBehaviour
{
    public GameObject buttonMine;
    public static bool fire = false;
    public void Button_Click()
    {
        fire = true;
        buttonMine.SetActive(false);
        bulletProjecy.balanced = false;
    }
    void Start()
    {
        buttonMine.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (bulletProjecy.balanced)
        {
            buttonMine.SetActive(true);
        }
    }
}
