using UnityEngine;

public class followPlayer : MonoBehaviour {
	[SerializeField]
	private GameObject player;
	
	// Update is called once per frame
	void Update () {
		// Copies only the player's x and y and keeps this object's own z.
		this.transform.position = new Vector3 (player.transform.position.x, player.transform.position.y, transform.position.z);
	}
}
