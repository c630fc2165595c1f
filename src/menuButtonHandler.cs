/*
 * Hooks the menu's two buttons at Start: play loads scene "level0", and quit calls
 * Application.Quit, which has no effect in the editor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class menuButtonHandler : MonoBehaviour
{
    [SerializeField]
    private Button playButton;
    [SerializeField]
    private Button quitButton;

    // Use this for initialization
    void Start()
    {
        playButton.onClick.AddListener(playClick);
        quitButton.onClick.AddListener(quitClick);
    }

    void playClick()
    {
        SceneManager.LoadScene("level0");
    }

    void quitClick()
    {
        Application.Quit();
    }
}
