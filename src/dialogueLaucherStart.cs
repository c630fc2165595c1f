/*
 * At Start, loads the "level1" dialogue resource and plays its entries "0" then "1".
 */
using UnityEngine;
using UnityEngine.UI;

public class dialogueLaucherStart : MonoBehaviour {
	// Use this for initialization
	void Start() {
		TextManager.Load ("level1");
		TextManager.QueueDialogue ("0");
		TextManager.QueueDialogue ("1");
		TextManager.StartDialogue ();
	}
}
