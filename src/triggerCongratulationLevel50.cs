/*
 * On the first trigger entry only, loads "level5-0" and plays its entry "1"; the activated flag
 * ignores later entries.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class triggerCongratulationLevel50 : MonoBehaviour
{
    private bool activated = false;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (!activated)
        {
            activated = true;
            TextManager.Load("level5-0");
            TextManager.QueueDialogue("1");
            TextManager.StartDialogue();
        }
    }
}
