/*
 * Reacts to deaths while a collider stays in this trigger. The first stay records OutOfWorld's
 * death count and plays entry "3" of the loaded dialogue. Each later stay that sees a higher count
 * advances cpt, playing entries "4", "5" and "6" (the first two with "Rires"), and the fourth such
 * death loads scene "transition".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class triggerDeath : MonoBehaviour {
	[SerializeField]
	private GameObject outOfWorld;

	private bool passing = false;
	private int numberDeath = 0;
	private int cpt = 0;

	void OnTriggerStay2D(Collider2D col) {
		if (passing == false) {
			numberDeath = outOfWorld.GetComponent<OutOfWorld> ().getNumberDeath ();
			passing = true;
			TextManager.QueueDialogue ("3");
			TextManager.StartDialogue ();
		} else if (passing == true && numberDeath < outOfWorld.GetComponent<OutOfWorld> ().getNumberDeath ()) {
			// The baseline is refreshed so each death is handled once.
			numberDeath = outOfWorld.GetComponent<OutOfWorld> ().getNumberDeath ();
			switch (cpt) {
				case 0:
					SoundManager.PlaySound ("Rires", 0.8f);
					activateTalking ("4");
					break;
				case 1:
					SoundManager.PlaySound ("Rires", 0.8f);
					activateTalking ("5");
					break;
				case 2:
					activateTalking ("6");
					break;
				case 3:
					SceneManager.LoadScene ("transition");
					break;
			}
			// cpt keeps growing past 3; higher values match no case and do nothing.
			cpt++;
		}
	}

	void activateTalking(string cle) {
		TextManager.QueueDialogue (cle);
		TextManager.StartDialogue ();
	}
}
