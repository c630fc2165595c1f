/*
 * At Start, loads "level5-1" and plays its entries "0", "1" and "2" in order.
 */
using UnityEngine;

public class triggerIntroLevel51 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        TextManager.Load("level5-1");
        TextManager.QueueDialogue("0");
        TextManager.QueueDialogue("1");
        TextManager.QueueDialogue("2");
        TextManager.StartDialogue();
    }
}
