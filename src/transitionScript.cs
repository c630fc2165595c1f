/*
 * Plays a sound, loads the "transition" dialogue set, queues its entries "0" through "7" and
 * starts the dialogue once at startup; each frame afterwards, the scene "level1" loads as soon as
 * the player's getTalking() returns false.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class transitionScript : MonoBehaviour
{
    [SerializeField]
    private playerMovement player;
    // Start is called before the first frame update
    void Start()
    {
        SoundManager.PlaySound("game-over", 4);
        TextManager.Load("transition");
        TextManager.QueueDialogue("0");
        TextManager.QueueDialogue("1");
        TextManager.QueueDialogue("2");
        TextManager.QueueDialogue("3");
        TextManager.QueueDialogue("4");
        TextManager.QueueDialogue("5");
        TextManager.QueueDialogue("6");
        TextManager.QueueDialogue("7");
        TextManager.StartDialogue();
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame, so the scene change waits for getTalking() to turn false.
        if(!player.getTalking())
        {
            SceneManager.LoadScene("level1");
        }
    }
}
