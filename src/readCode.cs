/*
 * On any trigger entry, shows the linked doorLocker's code as a one-line dialogue.
 */
using UnityEngine;

public class readCode : MonoBehaviour
{
    [SerializeField]
    private doorLocker doorLocker;

    void OnTriggerEnter2D(Collider2D col)
    {
        TextManager.QueueSpecificString(doorLocker.getCode());
        TextManager.StartDialogue();
    }
}
