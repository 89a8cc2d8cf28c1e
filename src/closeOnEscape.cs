/*
 * Quits the application when Escape is released, checked once per frame in LateUpdate.
 */
using UnityEngine;

public class closeOnEscape : MonoBehaviour {

	void Start () {
	
	}
	
	void LateUpdate () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			Application.Quit();
		}
	}
}
