/*
 * On the first trigger entry of any collider, plays "Chime" and deactivates both the assigned door
 * and this object; the activated flag stops any repeat.
 */
using UnityEngine;

public class KeyDoorScript : MonoBehaviour {
	[SerializeField]
	private GameObject player;
	[SerializeField]
	private GameObject door;

	private bool activated = false;

	// Use this for initialization
	void Start () {
	}
	
	void OnTriggerEnter2D(Collider2D col) {
		if (!activated) {
			SoundManager.PlaySound ("Chime", 0.8f);
            activated = true;
            door.SetActive (false);
            gameObject.SetActive(false);
		}
    }
}
