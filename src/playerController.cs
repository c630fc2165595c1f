/*
 * Holds the player's talking flag and caches the assigned player object's Rigidbody2D.
 */
using UnityEngine;

public class playerController : MonoBehaviour
{
    //determina si el usuario esta hablando
    protected bool talking;

    protected Rigidbody2D myRigidbody2D;

    [SerializeField]
    protected GameObject player;

    protected void Start()
    {
       // Subclasses that hide Start must call base.Start, or this stays null.
       myRigidbody2D = player.GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        
    }

    public void setTalking(bool talk){
        talking = talk;
    }

    public bool getTalking(){
        return talking;
    }
}
