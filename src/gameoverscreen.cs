/*
 * Shows the game-over panel with the final score and slows time to a tenth. Its buttons restore
 * normal time when loading another scene, since the time scale carries over scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gameoverscreen : MonoBehaviour
{
    public Text pointsText;
    public Text gamepointstext;
    private int score;

    public void Setup()

    {

        gameObject.SetActive(true);
        Time.timeScale = .1f;
        pointsText.text = ScoreScript.scoreValue.ToString() + " POINTS";
    }

    public void Restartbutton()
    {
        SceneManager.LoadScene("SampleScene");
        Time.timeScale = 1;
    }

    public void Mainmenu()
    {
        SceneManager.LoadScene("mainmenu");
        Time.timeScale = 1;
    }

    public void Exitbutton()
    {
        Application.Quit();
    }
}
