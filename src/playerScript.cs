using UnityEngine;

/// <summary>
/// Sits on the player object; tracks ground contact, blocking collisions in the air and the
/// animator flags.
/// </summary>
public class playerScript : MonoBehaviour
{

    //para saber cuando no colicionar con algo como luces
    //ignoreCollision = layer para detectar player
    [SerializeField]
    private LayerMask ignoreCollision;

    //layer que imnpide que pase a otros lugares
    //para detectar el piso en el isGrounded
    [SerializeField]
    private LayerMask platFormLayerMask;

    //Colicionador de collider2D
    private CircleCollider2D circleCollider;

    //variable for player animation
    private Animator playerAnimator;

    //saber si el player esta colicionado
    private bool airCollision;

    //para saber si el player se esta moviendo o no
    private bool inMovement;
    void Start()
    {
        //Conseguir el circleCollider del player
        circleCollider =  GetComponent<CircleCollider2D>();

        //get the animator instance in the object
        playerAnimator = GetComponent<Animator>();
    }

    //Detectar cuando el player esta tocando algo y que no sea low 
    private void OnTriggerStay2D(Collider2D col)
    {
        //revisar si el player no esta en el suelo y no seea una luz
        //si no esta en el suelo pero esta colisionado entonces no puedo moverme por el aire
        if (!isGrounded() && (1 << col.gameObject.layer & ignoreCollision) == 0)
        {
            //ya no me pude mover
            airCollision = true;
        }
        else
        {
            //si me puedo mover
            airCollision = false;
        }
    }

    //Para identificar cuando el player ya no esta tocando nada y si vuelve a ser libre
    private void OnTriggerExit2D(Collider2D col)
    {
        //Indicar que ya no colisiono y no se detecta en la escena
            airCollision = false;


    }

    //method for flipping character
    public void flipCaracter()
    {
        // Negating the x scale mirrors the sprite and its colliders around the pivot.
        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
    }

    public bool getAirCollision(){
        return airCollision;
    }

    public void setInMovement(bool inMovement){
        this.inMovement = inMovement;
    }

    //para saber si el player esta en el floor
    public bool isGrounded()
    {
        //bordes del boxCast
        float floorStrength = 0.3f;

        //Crear una caja de acuerdo los limites establecidos del layer floor
        //cuerpo invisible que se mueve con el personaje dentro de unos limites los cuales conoce
        RaycastHit2D hit2D = Physics2D.BoxCast(circleCollider.bounds.center, circleCollider.bounds.size / 1.5f, 0f, Vector2.down, floorStrength, platFormLayerMask);

        //si el que muestra la raycast es null indica que ya no esta tocando el suelo 
        //si esta en el suelo o no
        updateJump(hit2D.collider == null);

        //se actuliza el booleano de tal manera que esta vino donde se llama el isGrounded
        //tambien se indica si se esta colicionando o no
        //es decir si esta en el suelo o no se esta colicionando
        return hit2D.collider != null;
    }

    /// <summary>
    /// Pushes the stored inMovement value to the animator; call it after setInMovement.
    /// </summary>
    public void updateMovement(){
        playerAnimator.SetBool("moving", inMovement);
    }

    public void updateJump(bool state){
        playerAnimator.SetBool("jumping", state);
    }

    
}
