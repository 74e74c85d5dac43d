/*
 * Aims and fires the cue ball from keyboard input. The arrow keys rotate this object and step the
 * hit force, and Space pushes the ball along the object's forward direction once the ball has
 * nearly stopped. After each shot the turn passes through PlayerManagment and the force resets.
 */
using UnityEngine;
using UnityEngine.UI;

public class cueBall : MonoBehaviour
{
    public Rigidbody ball;

    public GameObject cue;

    public int force=2000;

    public float rotateSpeed;

    public float minV;

    public Text forceText;
    
    private PlayerManagment player;
    void Start()
    {

       player = FindObjectOfType(typeof(PlayerManagment)) as PlayerManagment;

    }
    void Update()
    {

        forceText.text = "Hit Force:" + force;

        
        if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.Rotate(0,-1,0,Space.World);
        }
        if(Input.GetKey(KeyCode.LeftArrow))
        {
            transform.Rotate(0,1,0,Space.World);
        }
        
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            // Raises the force in steps of 2000 up to a limit of 30000; for example, 29000 would
            // become 30000.
            force += 2000;
            if (force > 30000)
                force = 30000;
        }
        
        if(Input.GetKeyDown(KeyCode.DownArrow))
        {
            force-=2000;
            // Never lets the force fall below 2000.
            if (force < 2000)
                force = 2000;
        }

        // Treats the ball as stopped only when every velocity component lies within minus minV to
        // minV.
        if (ball.velocity.x <= minV & ball.velocity.y <= minV & ball.velocity.z <= minV && 
            ball.velocity.x >= -minV & ball.velocity.y >= -minV & ball.velocity.z >= -minV)
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                ball.AddForce(transform.forward*force);
                // After a shot the force resets to 20000, not to its starting 2000.
                force = 20000;
                    
                if (!(FindObjectOfType(typeof(PlayerManagment)) as PlayerManagment).enabled)
                {
                   
                    (FindObjectOfType(typeof(PlayerManagment)) as PlayerManagment).enabled = true;
                    player.ChangePlayer();
                }

                player.ChangePlayer();

            }
            
            
        }
        
        
     }


    public int getForce()
    {
        return force;
    }

  
   
}
