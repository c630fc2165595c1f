/*
 * A keypad digit button: it takes its digit from its child Text at Start, and each click plays
 * "Bip" and appends that digit to the "LockScreen" text.
 */
using UnityEngine;
using UnityEngine.UI;

public class onPressNumber : MonoBehaviour {
   
    private string number;

    // Use this for initialization
    void Start () {
        number = GetComponentInChildren<Text>().text;
        Button btn = GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
		SoundManager.PlaySound ("Bip", 0.2f);
        Text lockScreen = GameObject.Find("LockScreen").GetComponentInChildren<Text>();
        // Caps the entry at four characters, the length of the doorLocker code; further presses
        // still beep but add nothing.
        if (lockScreen.text.Length < 4)
        {
            lockScreen.text += number;
        }
    }
}
