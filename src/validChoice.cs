/*
 * Checks the keypad entry when this Button is clicked. If the "LockScreen" text equals the
 * locker's code, it plays "Valide", closes the pad, opens the door and deactivates the locker;
 * otherwise it plays "Invalide" and leaves the entry as it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class validChoice : MonoBehaviour {
    [SerializeField]
    private doorLocker locker;
    [SerializeField]
    private doorOpener door;
	// Use this for initialization
	void Start () {
        Button btn = GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
	}

    void TaskOnClick()
    {
        if (GameObject.Find("LockScreen").GetComponentInChildren<Text>().text == locker.getCode()) {
			SoundManager.PlaySound ("Valide", 1.0f);
			locker.closeLockerPad ();
            door.openDoor();
			locker.changeActive (false);
		} else {
			SoundManager.PlaySound ("Invalide", 1.0f);
		}
    }
}
