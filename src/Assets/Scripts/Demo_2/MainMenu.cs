/*
 * Button handlers that each load one scene by name: the game, the guide or the main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public void playGame()
    {
        SceneManager.LoadScene("Demo2");
    }

    public void help()
    {
        SceneManager.LoadScene("Guide");
    }

    public void backToMain()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
