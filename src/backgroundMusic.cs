/*
 * Keeps the music object alive across scene loads and switches its AudioSource every frame from
 * "soundOnOff", which is off when unset.
 */
using UnityEngine;

public class backgroundMusic : MonoBehaviour {

	void Start () {
		DontDestroyOnLoad (gameObject);
	}
		
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt ("soundOnOff",0)==0){
			gameObject.GetComponent<AudioSource>().enabled=false;
		}else{
			gameObject.GetComponent<AudioSource>().enabled=true;
		}

	}
}
