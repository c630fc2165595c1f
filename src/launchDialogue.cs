/*
 * At Start, plays entries "0" to "3" of "level3". Once the player stops talking, it switches the
 * confirm key to "mouse 1" and plays entry "4"; the talk flag limits that step to once.
 */
using UnityEngine;

public class launchDialogue : MonoBehaviour {
    [SerializeField]
    private playerController player;
    private bool talk = true;
    // Use this for initialization
    void Start () {
        TextManager.Load("level3");
        TextManager.QueueDialogue("0");
        TextManager.QueueDialogue("1");
        TextManager.QueueDialogue("2");
        TextManager.QueueDialogue("3");
        TextManager.StartDialogue();
    }
	
	// Update is called once per frame
	void Update () {
        if(!player.getTalking() && talk)
        {
            talk = false;
            TextManager.ChangeConfirmKeyCode("mouse 1");
            TextManager.QueueDialogue("4");
            TextManager.StartDialogue();
        }
    }
}
