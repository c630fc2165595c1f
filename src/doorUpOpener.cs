/*
 * Opens like the base door, disables its box collider, and plays entry "5" of whichever dialogue
 * file was loaded last.
 */
using UnityEngine;

public class doorUpOpener : doorOpener
{
    public override void openDoor()
    {
        base.openDoor();
        GetComponent<BoxCollider2D>().enabled = false;
        TextManager.QueueDialogue("5");
        TextManager.StartDialogue();

    }
}
