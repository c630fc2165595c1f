/*
 * At Start, loads "level0" and plays its entries "0" and "1".
 */
using UnityEngine;

public class triggerIntro : MonoBehaviour {

	// Use this for initialization
	void Start () {
        TextManager.Load("level0");
        TextManager.QueueDialogue("0");
		TextManager.QueueDialogue ("1");
        TextManager.StartDialogue();
	}
}
