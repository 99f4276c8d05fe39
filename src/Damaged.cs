/*
 * Ends the run when this object hits the object named "Daylight Simple Water": a coroutine waits
 * three seconds, then loads the game-over scene and records a crash.
 */
using System.Collections;
using UnityEngine;

public class Damaged : MonoBehaviour
{
	private void Start()
	{
	}

	private IEnumerator LoadGameOver()
	{
		yield return new WaitForSeconds(3f);
		Application.LoadLevel("Game Over");
		PlayerPrefs.SetString("GameOver", "Crash");
	}

	private void Update()
	{
	}

	private void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.name == "Daylight Simple Water")
		{
			base.StartCoroutine(this.LoadGameOver());
		}
	}
}
