/*
 * Clears the text shown under the "LockScreen" object whenever this object's Button is clicked;
 * the listener is added at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class deleteScreen : MonoBehaviour {
    // Use this for initialization
    void Start () {
        Button btn = GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        GameObject.Find("LockScreen").GetComponentInChildren<Text>().text = "";
    }
}
