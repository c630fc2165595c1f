/*
 * On any trigger entry, opens the assigned doorFrontOpener50, plays "Coin" at volume 4 and
 * deactivates this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class coinTaken : MonoBehaviour
{
	[SerializeField]
	private doorFrontOpener50 door;

    void OnTriggerEnter2D(Collider2D col)
    {
        door.openDoor();
        SoundManager.PlaySound("Coin", 4f);
        gameObject.SetActive(false);
    }
}
