/*
 * Counts each exit of any collider from this trigger as a death, moves the player back to the
 * current spawn point and plays "Fall"; the spawn point starts at the player's Start position.
 */
using UnityEngine;

public class OutOfWorld : MonoBehaviour
{
	[SerializeField]
	private GameObject player;

	private int numberDeath;
	private Vector3 spawnPosition;

	// Use this for initialization
	void Start () {
		spawnPosition = player.transform.position;
	}
	
	void OnTriggerExit2D(Collider2D col) {
		numberDeath++;
		player.transform.position = spawnPosition;
		SoundManager.PlaySound ("Fall", 0.5f);
	}

	public void setNewSpawnPoint(Vector3 newPoint) {
		spawnPosition = newPoint;
	}

	public int getNumberDeath() {
		return numberDeath;
	}
}
