/*
 * Switches the UI between play and game over: Start shows lives and score, Update swaps to the
 * play button and final score once LivesPlayer.livesValue is zero or below, and Button_Click
 * reloads the gameplay scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayButton : MonoBehaviour
{
    public GameObject playbutton;
    public GameObject imageScore;
    public GameObject finalScore;
    public GameObject lives;
    public GameObject score;
    // Start is called before the first frame update
    void Start()
    {
        playbutton.SetActive(false);
        imageScore.SetActive(false);
        finalScore.SetActive(false);
        lives.SetActive(true);
        score.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if(LivesPlayer.livesValue <= 0){
            playbutton.SetActive(true);
            imageScore.SetActive(true);
            finalScore.SetActive(true);
            lives.SetActive(false);
            score.SetActive(false);
        }
    }

    public void Button_Click()
    {
        SceneManager.LoadScene("gameplay");
        // Static values outlive scene loads, so lives and score must be reset here.
        LivesPlayer.livesValue = 3;
        Score.scoreValue = 0;
        playbutton.SetActive(false);
        imageScore.SetActive(false);
        finalScore.SetActive(false);
    }   

}
