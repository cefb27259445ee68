/*
 * Button handlers that play a click sound and then load the game or menu scene, or quit the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public AudioSource click;
    public void PlayGame()
    {
        click.Play();
        SceneManager.LoadScene("SampleScene");
    }

    public void Mainmenu()
    {
        click.Play();
        SceneManager.LoadScene("mainmenu");
    }

    public void ExitGame()
    {
        
        Application.Quit();
        Debug.Log("quit");
    }
}
