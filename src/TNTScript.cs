/*
 * Pushes every "box"-tagged body within radius away once at spawn, harder the closer it is.
 */
using UnityEngine;

public class TNTScript : MonoBehaviour {
	public float radius=1000f;
	public float power=100000f;
	// Use this for initialization
	void Start () {
		Vector2 explosion= transform.position;
		Debug.Log (explosion);

		Collider2D[] colliders=Physics2D.OverlapCircleAll (explosion, radius);

		foreach (Collider2D hit in colliders){
			if(hit.tag=="box"){
				Debug.Log ("boom");
				Vector2 forcePoint=hit.transform.position;
				Vector2 distance=forcePoint-explosion;
				// The force falls linearly from 1 at the centre to 0 at radius. For example, a box
				// 250 away with radius 1000 gets 0.75 of power.
				float forcePower =1-distance.magnitude/radius;
				hit.GetComponent<Rigidbody2D>().AddForce (distance.normalized*power*forcePower);
			}
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
