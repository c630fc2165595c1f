/*
 * On the first stay of any collider, plays entry "4" of "level5-1" and, in the same call, shows
 * the bridge and plays "Apparition"; the passing flag and cpt stop both from repeating.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class triggerDeathLevel51 : MonoBehaviour
{
    [SerializeField]
    private GameObject outOfWorld;
    [SerializeField]
    private Animator bridgeAnim;
    [SerializeField]
    private playerController player;

    private bool passing = false;
    private int numberDeath = 0;
    private int cpt = 0;

    void OnTriggerStay2D(Collider2D col)
    {
        if (!passing)
        {
            TextManager.Load("level5-1");
            TextManager.QueueDialogue("4");
            TextManager.StartDialogue();
            passing = true;
        }

        if (passing && cpt == 0)
        {
            cpt++;
            bridgeAnim.SetBool("bridgeApparition", true);
            SoundManager.PlaySound("Apparition", 4f);
        }

    }
}
