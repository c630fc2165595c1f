/*
 * A keypad lock. Start builds a random four-digit code, and pressing the access key inside the
 * trigger shows the keypad UI and marks the player as talking. closeLockerPad hides the UI and
 * clears that flag, and other scripts read the code through getCode.
 */
using UnityEngine;
using UnityEngine.UI;

public class doorLocker : MonoBehaviour {
	[SerializeField]
	private string accessKey = "space";
	private string code = "";
	private bool inFront = false;
	private bool open = false;

	[SerializeField]
	private GameObject lockPadUi;
	[SerializeField]
	private playerController playerScript;

	// Use this for initialization
	void Start () {
		for (int i = 0; i < 4; i++) {
            // With int arguments Random.Range excludes the maximum, so each digit is 0 to 9 and
            // leading zeros are kept, as in "0371".
            code += Random.Range(0, 10);
        }
		print (code);
	}

    public string getCode(){
        return code;
    }
	
	void OnTriggerEnter2D(Collider2D col) {
		inFront = true;
	}

	void OnTriggerExit2D(Collider2D col) {
		inFront = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (accessKey) && inFront && !open) {
			open = true;
			playerScript.setTalking(true);
			lockPadUi.SetActive (true);
		}
	}

	public void closeLockerPad() {
		if (open == true) {
			open = false;
			lockPadUi.SetActive(false);
			this.playerScript.setTalking(false);
		}
	}

    public void changeActive(bool active) {
        gameObject.SetActive(active);
    }
}
