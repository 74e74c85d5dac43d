using System;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Sits on a pocket trigger and updates the remaining count for each ball colour that enters it.
/// </summary>
public class Ink : MonoBehaviour
{
    private int purpleSinkCounter=7;

    private int blueSinkCounter=7;

    public Text purpleText;

    public Text blueText;

    private PlayerManagment player;

    private score game;
    private  int purpleSunk;

    private int blueSunk;

    public PlayerManagment playerManagment;

    // Start is called before the first frame update
    void Start()
    {
        blueText.text = "" + blueSinkCounter;
        purpleText.text = "" + purpleSinkCounter;
        player = FindObjectOfType(typeof(PlayerManagment)) as PlayerManagment;
    }

    // Update is called once per frame
    void Update()
    {
        // The on-screen text is the source of truth for the counts, so it must always hold a plain
        // integer or Convert.ToInt32 throws.
        purpleSunk = Convert.ToInt32(purpleText.text);
        blueSunk = Convert.ToInt32(blueText.text);
       


        

    }
    
    void OnTriggerEnter(Collider other)
    {
       
        
        
          
    if (other.gameObject.tag == "Purple")

    {
        Destroy(other.gameObject);
        // Counts are taken from the text read in Update, less the balls taken since, not from the
        // private counters.
        purpleSinkCounter = --purpleSunk;
        purpleText.text = "" + purpleSinkCounter;
       
    player.ChangePlayer();
    Debug.Log("purple");
   
        
    }
    
    if (other.gameObject.tag == "Blue")
    {
       Destroy(other.gameObject);
        player.ChangePlayer();
        blueSinkCounter = --blueSunk;
        blueText.text = "" + blueSinkCounter;
        Debug.Log("blue");
        
    }

    if (other.gameObject.tag == "black")
    {
       Destroy(other.gameObject);
       // Pocketing the black loads the winner scene when either colour's count, as last read or
       // counted, is below 1; otherwise the EndGame scene.
       if (purpleSunk < 1)
       {
           
           UnityEngine.SceneManagement.SceneManager.LoadScene("winner");
       }  
       else if (blueSunk < 1)
       {
        
          UnityEngine.SceneManagement.SceneManager.LoadScene("winner");
       }
       else
       {
           UnityEngine.SceneManagement.SceneManager.LoadScene("EndGame");
       }
    }

    if (other.gameObject.tag == "cue ball")
    {

        // A pocketed cue ball is moved back onto the table and stopped, and turn switching is
        // disabled until the next shot.
        other.gameObject.transform.SetPositionAndRotation(new Vector3(-100.0f, 5.0f, 0.0f), Quaternion.Euler(0,90,0));
        other.gameObject.GetComponent<Rigidbody>().velocity =new Vector3(0.0f,0.0f,0.0f);
        (FindObjectOfType(typeof(PlayerManagment)) as PlayerManagment).enabled = false;
    }
    
}
}
