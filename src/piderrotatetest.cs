using UnityEngine;

/// <summary>
/// Spins the body at a fixed 600 degrees per second, clockwise.
/// </summary>
public class piderrotatetest : MonoBehaviour {
	private float speed=-600;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	void FixedUpdate(){
		GetComponent<Rigidbody2D>().MoveRotation(GetComponent<Rigidbody2D>().rotation + speed * Time.deltaTime);
	}
}
