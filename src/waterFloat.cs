/*
 * Entering a trigger tagged "water" raises drag and starts a constant upward push each physics
 * step; five seconds later the "Game Over" scene loads, with the crash reason and level stored in
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class waterFloat : MonoBehaviour {
	private bool isInWater;
	public float UpwardForce = 12.72f;
	
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "water") {
			isInWater = true;
			rigidbody.drag = 5;
			StartCoroutine("waiting");
		}
	}
	
	void FixedUpdate(){
		if (isInWater) {
			Vector3 upForce = transform.up * UpwardForce;
			// Acceleration mode ignores the rigidbody's mass, so any object with this script gets
			// the same upward push.
			rigidbody.AddRelativeForce(upForce, ForceMode.Acceleration);
		}
	}
	IEnumerator waiting(){
		yield return new WaitForSeconds(5);
		Application.LoadLevel("Game Over");
		PlayerPrefs.SetString ("GameOver", "Crash");
		PlayerPrefs.SetInt ("Level", Application.loadedLevel);
	}

}
