/*
 * Sets the camera object's local x and y once in Awake from the exact screen width and keeps its
 * z.
 */
using UnityEngine;

public class camMove : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		print (Screen.width);
		// Only the exact widths 480, 1024, 1280, 854 and 800 are matched, and any other width
		// leaves the position as placed in the scene.
		if (Screen.width == 480) {
			gameObject.transform.localPosition = new Vector3 (4.5f, 2f, transform.localPosition.z);
		}
		else if (Screen.width == 1024) {
			gameObject.transform.localPosition = new Vector3 (7f, 6f, transform.localPosition.z);
		}
		else if (Screen.width == 1280) {
			gameObject.transform.localPosition = new Vector3 (9.8f, 10f, transform.localPosition.z);
			print (gameObject.transform.position);
		}
		else if (Screen.width == 854) {
			gameObject.transform.localPosition = new Vector3 (5f, 6f, transform.localPosition.z);
		}
		else if (Screen.width == 800) {
			gameObject.transform.localPosition = new Vector3 (6.5f, 4f, transform.localPosition.z);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
