/*
 * Sends the object left at 2 units per second and plays its sound.
 */
using UnityEngine;

public class MovePic : MonoBehaviour {

	void Start () {
        GetComponent<Rigidbody>().velocity = -transform.right * 2;
        GetComponent<AudioSource>().Play();
	}
	
	void Update () {
	
	}
}
