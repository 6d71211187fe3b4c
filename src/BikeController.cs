using UnityEngine;

/// <summary>
/// Drives the bike body. Each action holds from its do call to its stop call; FixedUpdate applies
/// the held ones to the Rigidbody2D. The bike also starts the level clock and ends the level.
/// </summary>
public class BikeController : MonoBehaviour {
	public SceneConrtoller sceneController;
	public float accelerateForce=1f, moveBackForce=0.5f, brakeFactor=0.5f, leanSpeed=200f;
	private bool accelerate, brake, leanBack, leanForward, moveBack, levelEnded;

	void FixedUpdate () {
		Rigidbody2D body = GetComponent<Rigidbody2D>();
		if (accelerate) {
			body.AddForce (new Vector2 (accelerateForce, 0));
		}
		if (moveBack) {
			body.AddForce (new Vector2 (-moveBackForce, 0));
		}
		if (brake) {
			body.AddForce (body.velocity * -brakeFactor);
		}
		if (leanBack) {
			body.MoveRotation (body.rotation + leanSpeed * Time.deltaTime);
		}
		if (leanForward) {
			body.MoveRotation (body.rotation - leanSpeed * Time.deltaTime);
		}
	}

	public void doAccelerate() {
		accelerate = true;
		sceneController.startTimer ();
	}

	public void stopAccelerate() {
		accelerate = false;
	}

	public void doBrake() {
		brake = true;
	}

	public void stopBrake() {
		brake = false;
	}

	public void doLeanBack() {
		leanBack = true;
	}

	public void stopLeanBack() {
		leanBack = false;
	}

	public void doLeanForward() {
		leanForward = true;
	}

	public void stopLeanForward() {
		leanForward = false;
	}

	public void doMoveBack() {
		moveBack = true;
	}

	public void stopMoveBack() {
		moveBack = false;
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "finish") {
			endLevel (false);
		}
	}

	// The body touching the ground is a fall.
	void OnCollisionEnter2D (Collision2D other) {
		if (other.gameObject.tag == "ground") {
			endLevel (true);
		}
	}

	void endLevel(bool fallen) {
		if (levelEnded) {
			return;
		}
		levelEnded = true;
		sceneController.stopTimer ();
		sceneController.showGameOver (fallen);
	}
}
