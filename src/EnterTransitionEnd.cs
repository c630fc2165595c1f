/*
 * Plays three queued lines of the scene's opening dialogue at start, then opens the door on a
 * frame when the player is not talking.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnterTransitionEnd : MonoBehaviour
{

    [SerializeField]
    private doorOpener door;

    [SerializeField]
    private playerController player;

    void Start()
    {
        TextManager.Load("transitionEnd");

        TextManager.QueueDialogue("0");
        TextManager.QueueDialogue("1");
        TextManager.QueueDialogue("7");

        TextManager.StartDialogue();


    }

    void Update()
    {
        // Checking getOpen keeps openDoor from being called again every frame.
        if(!player.getTalking() && !door.getOpen()){
                    door.openDoor();


        }

    }
}
