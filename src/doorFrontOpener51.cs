/*
 * A door that, once opened and entered with the key, plays entries "5" and "6" of "level5-1",
 * disables the player's animator and swaps its sprite. It then quits the application as soon as
 * the player is no longer talking; the inside flag makes the entry step run only once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class doorFrontOpener51 : doorOpener
{
    [SerializeField]
    private string key = "space";

    private bool inFront = false;
    private bool inside = false;
    [SerializeField]
    private playerController player;
    [SerializeField]
    private SpriteRenderer playerSprite;
    [SerializeField]
    private Animator playerAnimator;
    [SerializeField]
    private Sprite replacePlayerSprite;
    [SerializeField]
    private string dialogueFile;
    [SerializeField]
    private string dialogueLine;

    void OnTriggerEnter2D(Collider2D col)
    {
        inFront = true;
    }

    void OnTriggerExit2D(Collider2D col)
    {
        inFront = false;
    }

    void Update()
    {

        if (Input.GetKeyDown(key) && inFront && open && !inside)
        {
            inside = true;
            TextManager.Load("level5-1");
            TextManager.QueueDialogue("5");
            TextManager.QueueDialogue("6");
            TextManager.StartDialogue();
            playerAnimator.enabled = false;
            playerSprite.sprite = replacePlayerSprite;
        }

        // The dialogue coroutine calls setTalking(true) before its first yield, which is already
        // within StartDialogue above.
        if (inside && !player.getTalking())
        {
            print("ok");
            Application.Quit();
        }
    }

    public override void openDoor()
    {
        base.openDoor();
    }
}
