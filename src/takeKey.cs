using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Key pickup: on first contact hides the key, plays lines 2 to 6 and, once they end, loads the
/// next level.
/// </summary>
public class takeKey : MonoBehaviour
{
    private bool hasTalk;
    private bool inFront;

    [SerializeField]
    private playerController player;

    [SerializeField]
    private SpriteRenderer spriteRendererKey;

    //the sprite that will be place instead of the animator
    [SerializeField]
    private Sprite noSprite;



    private void OnTriggerEnter2D(Collider2D col)
    {
        //detectar si se esta colicinando con el player
       inFront = true;

    }

    // Update is called once per frame
    void Update()
    {
        //when trigered 
        if(inFront){

            // Cleared at once so the dialogue is queued only one time even though the trigger
            // stays entered.
            inFront = false;

            // The key is hidden by swapping its sprite rather than destroying the object, so this
            // script keeps running its Update.
            spriteRendererKey.sprite = noSprite;


            TextManager.Load("transitionEnd");

            TextManager.QueueDialogue("2");
            TextManager.QueueDialogue("3");
            TextManager.QueueDialogue("4");
            TextManager.QueueDialogue("5");
            TextManager.QueueDialogue("6");

            TextManager.StartDialogue();

            hasTalk = true;

        }

        //transition to new level when the player has the key
        if(hasTalk && !player.getTalking()){
            SceneManager.LoadScene("level5-1");
        }
    }
}
