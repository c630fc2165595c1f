/*
 * On the first trigger entry, hands this object's position, read at Start, to the referenced
 * OutOfWorld as its new respawn point; later entries do nothing.
 */
using UnityEngine;

public class SavePoint : MonoBehaviour {

	private OutOfWorld borderWorld;
	private Vector3 newSpawnPoint;
	private bool isActive = true;
	[SerializeField]
	private GameObject borderWorldGO;

	// Use this for initialization
	void Start () {
		borderWorld = borderWorldGO.GetComponent<OutOfWorld> ();
		newSpawnPoint = GetComponent<Transform> ().position;
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (isActive) {
			isActive = false;
			borderWorld.setNewSpawnPoint (newSpawnPoint);
		}
	}
}
