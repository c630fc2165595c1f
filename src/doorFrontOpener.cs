/*
 * A door that, once opened, loads the configured scene when the key is pressed while a collider is
 * inside its trigger. Opening plays a sound and queues dialogue only when a dialogue file is set:
 * "Applaudissements" when the level is "level3", "Valide" otherwise. It then loads that file and
 * queues the listed ids in order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class doorFrontOpener : doorOpener
{
    [SerializeField]
    private string key = "space";

    /// <summary>
    /// Set by any collider that enters or leaves, not only the player.
    /// </summary>
    private bool inFront = false;
    [SerializeField]
    private string level;
    [SerializeField]
    private string dialogueFile;
    [SerializeField]
    private string[] dialogueLine;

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

        if (Input.GetKeyDown(key) && inFront && open)
        {
            SceneManager.LoadScene(level);
        }
    }

    public override void openDoor()
    {
        base.openDoor();
        if (dialogueFile != null && dialogueFile != ""){
            if (level == "level3")
            {
                SoundManager.PlaySound("Applaudissements", 0.8f);
            } else
            {
                SoundManager.PlaySound("Valide", 0.8f);
            }
            TextManager.Load(dialogueFile);
            for (int i = 0; i < dialogueLine.Length; i++)
            {
                TextManager.QueueDialogue(dialogueLine[i]);
            }
            TextManager.StartDialogue();
        }
    }
}
