using UnityEngine;

public class SnowFallScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Puts the particles on the "snow" sorting layer so they draw in that layer's order.
		GetComponent<ParticleSystem> ().GetComponent<Renderer>().sortingLayerName = "snow";
	}
	
	// Update is called once per frame
	void Update () {


	}


}
