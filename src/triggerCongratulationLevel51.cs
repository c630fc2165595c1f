/*
 * On the first trigger entry only, loads "level5-1" and plays its entry "3"; the activated flag
 * ignores later entries.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class triggerCongratulationLevel51 : MonoBehaviour
{
    private bool activated = false;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (!activated)
        {
            activated = true;
            TextManager.Load("level5-1");
            TextManager.QueueDialogue("3");
            TextManager.StartDialogue();
        }
    }
}
