/*
 * Holds the number of blue and purple balls remaining, starting at 7 each. sunkBlue and sunkPurple
 * lower these counts one at a time, and the two labels are rewritten every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class score : MonoBehaviour
{

    public int blueSinkCounter = 7;

    public int purpleSinkCounter = 7;

    public Text blueText;

    public Text purpleText;

    public Ink game;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        blueText.text = "Blue Balls Remaining: " + blueSinkCounter;
        purpleText.text = "Purple Balls Remaining: " + purpleSinkCounter;
    }

    public void sunkPurple()
    {
        purpleSinkCounter -= 1;
    }

    public void sunkBlue()
    {
        blueSinkCounter -= 1;
    }

    public void endGame()
    {
        // Loads Game Over only when both counts differ from 7, for example 6 and 5; while either
        // count is still 7, nothing happens.
        if (purpleSinkCounter != 7 && blueSinkCounter != 7)
        {
            if (purpleSinkCounter < 7 || blueSinkCounter < 7)
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene("Game Over");
            }
        }
    }
}
