/*
 * A scripted lock. Pressing the access key inside the trigger shows the lock-pad UI, points
 * TextManager at this object's text box and animator, and plays entries "0" to "7" of "level4".
 * Update then waits for the player to stop talking. It restores the original text box and
 * animator, sets the camera animator's "cameraNormal" bool, opens the linked door and deactivates
 * this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class doorLockerLevel4 : MonoBehaviour {
    [SerializeField]
    private string accessKey = "space";
	private string code = "";
    private bool inFront = false;
    private bool open = false;
	private bool close = false;

    [SerializeField]
    private GameObject lockPadUi;
	[SerializeField]
	private playerController playerScript;

    [SerializeField]
    private Animator lockscreenAnim;
    [SerializeField]
    private Text dialogueText;
    [SerializeField]
    private doorOpener door;
    [SerializeField]
    private Animator originalAnimator;
    [SerializeField]
    private Text originalText;
    [SerializeField]
    private Animator camera;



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
        if (Input.GetKeyDown(accessKey) && inFront && !open)
        {
            open = true;
            lockPadUi.SetActive(true);
            // Loading replaces the entry list, so later QueueDialogue calls elsewhere in the scene
            // look ids up in "level4".
            TextManager.Load("level4");
            // The box and animator are swapped before queueing, so these lines appear on the lock
            // screen rather than the usual dialogue box; both are restored when talking ends.
            TextManager.ChangeDialogueText(dialogueText);
            TextManager.ChangeAnimator(lockscreenAnim);
            TextManager.QueueDialogue("0");
            TextManager.QueueDialogue("1");
            TextManager.QueueDialogue("2");
            TextManager.QueueDialogue("3");
            TextManager.QueueDialogue("4");
            TextManager.QueueDialogue("5");
            TextManager.QueueDialogue("6");
            TextManager.QueueDialogue("7");
            TextManager.StartDialogue();
        }

        // Deactivating this object at the end of the branch stops further Update calls, so this
        // branch runs only once.
        if (!playerScript.getTalking() && open && !close)
        {
            closeLockerPad();
            changeActive(false);
            TextManager.ChangeDialogueText(originalText);
            TextManager.ChangeAnimator(originalAnimator);
            camera.SetBool("cameraNormal", true);
            door.openDoor();
        }
    }

    public void closeLockerPad()
    {
        if (open)
        {
            open = false;
            lockPadUi.SetActive(false);
        }
    }

    public void changeActive(bool active)
    {
        gameObject.SetActive(active);
    }
}
