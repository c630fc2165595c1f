/*
 * A component whose Start and Update methods do nothing.
 */
using UnityEngine;

public class KeyScript : MonoBehaviour {
	void Start () {
		
	}

	void Update () {
		
	}
}
