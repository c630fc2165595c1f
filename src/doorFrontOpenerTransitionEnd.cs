using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Door that, once open, lets the player enter with a key press, freezes the player on a still
/// sprite, plays one line and then loads the next scene.
/// </summary>
public class doorFrontOpenerTransitionEnd : doorOpener
{
    //variable parar detectar si el player esta en frente de la puerta
    private bool inFront;

    private bool inside;


    [SerializeField]
    private playerController player;

    //key for interact with the door
    [SerializeField]
    private string key = "space";

    //el sprite donde se pondra el sprite a reemplazar
    [SerializeField]
    private SpriteRenderer playerSprite;

    //player animation that its going to be destroyed for the sprite animation showed
    [SerializeField]
    private Animator playerAnimator;

    //the sprite that will be place instead of the animator
    [SerializeField]
    private Sprite replacePlayerSprite;

    [SerializeField]
    private string dialogueFile;

    [SerializeField]
    private string dialogueLine;



    /// <summary>
    /// Any collider entering the trigger counts, not only the player.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        //detectar si se esta colicinando con el player
       inFront = true;

    }

    private void OnTriggerExit2D(Collider2D col)
    {
        //indicar cuando el player sale de la colicion
        inFront = false;

    }

    private void Update()
    {
        //estar atento cuando se intrecta con la puerta
        if(Input.GetKeyDown(key) && inFront && open && !inside){

            // Set first so a second key press during the dialogue cannot restart it.
            inside = true;




            TextManager.Load(dialogueFile);
            TextManager.QueueDialogue(dialogueLine);
            TextManager.StartDialogue();

            //shut off the current animation of the player

            playerAnimator.enabled = false;

            //activate the change of player sprite for the animation wanted
            playerSprite.sprite = replacePlayerSprite;


        }

        // Checked every frame after entering, so the scene loads only once the line has been read
        // and talking is false.
        if(inside && !player.getTalking()){
            SceneManager.LoadScene("level5-0");
        }



    }

    public override void openDoor()
    {
        base.openDoor();
    }
}
