/*
 * Public methods that each load one scene by name, replacing the current scene; they keep no
 * state, so UI events can call them in any order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScenes : MonoBehaviour
{
    public void LoadIntro()
    {
        SceneManager.LoadScene("Intro");
    }
    
    public void LoadGame()
    {
        SceneManager.LoadScene("Game");
    }
    
    public void LoadEndGame()
    {
        SceneManager.LoadScene("EndGame");
    }

    public void LoadPauseMenu()
    {
        SceneManager.LoadScene("Pause Menu");
    }
    
    public void LoadHowToPlay()
    {
        SceneManager.LoadScene("How To Play");
    }
}
