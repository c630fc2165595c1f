/*
 * Wires this object's Button so that a click clears the text under the "LockScreen" object and
 * closes the assigned locker pad.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuitLockerPad : MonoBehaviour
{
    [SerializeField]
    private doorLocker locker;
    // Use this for initialization
    void Start()
    {
        Button btn = GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        GameObject.Find("LockScreen").GetComponentInChildren<Text>().text = "";
		locker.closeLockerPad();
    }
}
