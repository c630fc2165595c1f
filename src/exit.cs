/*
 * Loads scene "level4" when any collider enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class exit : MonoBehaviour
{


    void OnTriggerEnter2D(Collider2D col)
    {
        SceneManager.LoadScene("level4");
    }
}
