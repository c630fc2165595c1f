/*
 * While a collider stays in the trigger, compares OutOfWorld's death count with the count recorded
 * on the first stay. On the first later death it loads "level5-0", plays entry "2", sets the
 * bridge animator's "bridgeApparition" bool and plays "Apparition"; later deaths only advance cpt.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class triggerDeathLevel50 : MonoBehaviour
{
    [SerializeField]
    private GameObject outOfWorld;
    [SerializeField]
    private Animator bridgeAnim;

    private bool passing = false;
    private int numberDeath = 0;
    private int cpt = 0;

    void OnTriggerStay2D(Collider2D col)
    {
        if (passing == false)
        {
            numberDeath = outOfWorld.GetComponent<OutOfWorld>().getNumberDeath();
            passing = true;
        }
        else if (passing == true && numberDeath < outOfWorld.GetComponent<OutOfWorld>().getNumberDeath())
        {
            // The baseline is refreshed so each death counts once: if the first stay recorded 3,
            // the bridge appears when the count reaches 4, and a count of 5 only moves cpt to 2.
            numberDeath = outOfWorld.GetComponent<OutOfWorld>().getNumberDeath();
            switch (cpt)
            {
                case 0:
                    TextManager.Load("level5-0");
                    TextManager.QueueDialogue("2");
                    TextManager.StartDialogue();
                    bridgeAnim.SetBool("bridgeApparition", true);
                    SoundManager.PlaySound("Apparition", 4f);
                    break;
            }
            cpt++;
        }
    }
}
