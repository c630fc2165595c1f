/*
 * At Start, loads "level5-0" and plays its entry "0".
 */
using UnityEngine;

public class triggerIntroLevel50 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        TextManager.Load("level5-0");
        TextManager.QueueDialogue("0");
        TextManager.StartDialogue();
    }
}
