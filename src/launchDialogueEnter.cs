/*
 * At Start, plays the "Pleurs" sound and entries "11" and "12" of the "level4" dialogue file.
 */
using UnityEngine;
using UnityEngine.UI;

public class launchDialogueEnter : MonoBehaviour {
	// Use this for initialization
	void Start () {
		SoundManager.PlaySound ("Pleurs", 0.8f);
        TextManager.Load("level4");
        TextManager.QueueDialogue("11");
        TextManager.QueueDialogue("12");
        TextManager.StartDialogue();
	}
}
