/*
 * Tracks whose turn it is as a bool, where true means the first player, and shows it in a Text
 * label; the cue ball script flips it through ChangePlayer after each shot.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerManagment : MonoBehaviour
{
    public bool player=true;

    public Text turntext;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rewrites the label every frame, so the lowercase "player 1" that ChangePlayer sets is
        // replaced by "Player 1" on the next frame.
        if (player==true)
        {
            turntext.GetComponent<Text>().text= "Player 1";
        }

        if (player==false)
        {
            turntext.GetComponent<Text>().text ="player 2";
        }
    }

    public void ChangePlayer()

    {
        if (player == true)
        {
            player = false;

        }

        else
        {
            player = true;
        }
        

        // Updates the label right away instead of waiting for the next Update.
        if (player == true)
        {
            turntext.GetComponent<Text>().text= "player 1";
        }

        else
        {
            turntext.GetComponent<Text>().text ="player 2";
        }
    }
    
}
