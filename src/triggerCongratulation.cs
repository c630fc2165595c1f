/*
 * On the first trigger entry only, loads "level0" and plays its entry "2".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class triggerCongratulation : MonoBehaviour {
    private bool activated = false;

	void OnTriggerEnter2D(Collider2D col) {
		if (!activated) {
			activated = true;
			TextManager.Load ("level0");
			TextManager.QueueDialogue ("2");
			TextManager.StartDialogue ();
		}
	}
}
