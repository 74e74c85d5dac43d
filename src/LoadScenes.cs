using SceneManagement=UnityEngine.SceneManagement.SceneManager;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene loaders for UI buttons; each name must match a scene in the build settings.
/// </summary>
public class LoadScenes : MonoBehaviour
{
    public void LoadIntro()
    {
        SceneManagement.LoadScene("Intro");
    }
    
    public void LoadGame()
    {
        SceneManagement.LoadScene("Game");
    }
    
    public void LoadEndGame()
    {
        SceneManagement.LoadScene("EndGame");
    }

    public void LoadPauseMenu()
    {
        SceneManagement.LoadScene("Pause Menu");
    }
    
    public void LoadHowToPlay()
    {
        SceneManagement.LoadScene("How To Play");
    }
}
