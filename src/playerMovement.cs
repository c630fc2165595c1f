using UnityEngine;

/// <summary>
/// Reads arrow keys to walk, jump and flip the player, ignoring input while talking.
/// </summary>
public class playerMovement : playerController
{
    //Velocidad con la que se movera el film
    [SerializeField]
    private float moveSpeed = 10f;

    //Saber si el personaje se esta moviendo a la derecha o izquierda
    //Normal direccion es 1
    private int direction = 1;

    //Fuerza del salto
    [SerializeField]
    private float jumpForce = 1f;

    //Para revisar que esta tocando el suelo
    [SerializeField]
    private LayerMask platFormLayerMask;

    //guardar script del player
    private playerScript playerScript;

    private AudioSource audio;


    /// <summary>
    /// Hides the base Start, so base.Start must be called here or the rigidbody stays unset.
    /// </summary>
    new void Start()
    {
        //super
        base.Start();
        //Obtain playerScript comboents
        playerScript = player.GetComponent<playerScript>();
        audio = player.GetComponent<AudioSource>();

    }

    void Update()
    {
        // Holding up retries the jump every frame, but it only fires while grounded.
        if(Input.GetKey("up") && !talking){
            jump();
        }

        
        //If its flying in the air with collision but has the up arrow pressed
        if(playerScript.getAirCollision()){
            stopMoving();
            return;
        }
        if(!talking){
            checkMovement();

        }


    }

    private void checkMovement()
    {
        //Saber cuando el personaje se esta moviendo en x

        if (Input.GetKey("right"))
        {
            //change character in the x so is looking to the right
            //if the person is walking left
            if(direction == -1){
                playerScript.flipCaracter();
            }
            moveRight();
            return;
        }

        else if (Input.GetKey("left"))
        {
            //change character in the x so is looking to the left
            //if the person is walking rigth
            if(direction == 1){
                playerScript.flipCaracter();    
            }

            moveLeft();
            return;
        }

        //stop walking
        else
        {
            //revisar que el jugador este en el suelo
            if(playerScript.isGrounded()){
                stopMoving();
            }
        }
    }



    //Mueve el player en el eje x
    private void moveLeft()
    {

        //Change direction of movement to - for left
        direction = -1;

        playerScript.setInMovement(true);
        playerScript.updateMovement();



        //Change the move speed to the - arrw for changing in x
        myRigidbody2D.velocity = new Vector2(direction * moveSpeed, myRigidbody2D.velocity.y);
    }

    private void moveRight()
    {

        //Change direction of movement to + for right
        direction = 1;

        playerScript.setInMovement(true);
        playerScript.updateMovement();
        //Change the move speed to the + arrow for changing in x
        myRigidbody2D.velocity = new Vector2(direction * moveSpeed, myRigidbody2D.velocity.y);


    }

    private void stopMoving()
    {
        //Change the subject as not moving
        playerScript.setInMovement(false);
        playerScript.updateMovement();

        //Detener el movimiento del cuerpo
        myRigidbody2D.velocity = new Vector2(0, myRigidbody2D.velocity.y);
    }

    private void jump()
    {
        // isGrounded also updates the jumping animation flag as a side effect.
        if (playerScript.isGrounded()){
            audio.Play();
            //Manda la fuerza del salto
            myRigidbody2D.velocity = new Vector2(myRigidbody2D.velocity.x, jumpForce);

        }


    }




    
}
