/*
 * Escape toggles a pause overlay, and the game freezes by setting the time scale to zero; buttons
 * resume, restart or go to the menu. The paused flag is static and the time scale is global, so
 * both are reset alongside loading another scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PauseMenu : MonoBehaviour
{
    public static bool gameİspaused = false;
    public GameObject pauseMenu;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Update still runs at time scale zero, so Escape works while paused.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (gameİspaused)
            {
                Resume();
            }
            else
            {
                Pause();
            }
        }
    }
     public void Pause()
    {
        pauseMenu.SetActive(true);
        Time.timeScale = 0f;
        gameİspaused = true;
    }
    public void Resume()
    {
        pauseMenu.SetActive(false);
        Time.timeScale = 1f;
        gameİspaused = false;
    }

    public void Restartbutton()
    {
        Time.timeScale= 1f;
        gameİspaused = false;
        SceneManager.LoadScene("SampleScene");
    }
    public void Mainmenu()
    {
        SceneManager.LoadScene("mainmenu");
        gameİspaused = false;
        Time.timeScale = 1f;
    }
}
