using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Pause only shows a panel; it does not change time scale, so play continues behind it.
/// </summary>
public class Pause : MonoBehaviour
{

    public GameObject Panel;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void pause()
    {
        Panel.SetActive(true);
    }

    public void resume()
    {
        Panel.SetActive(false);
    }

    public void restart()
    {
        SceneManager.LoadScene("Game");
    }

    public void exit()
    {
        // Application.Quit has no effect in the editor.
        Application.Quit();
    }
}
