/*
 * On hitting an object named "Object", adds ten points through the linked manager and destroys
 * that object one second later.
 */
using System;
using UnityEngine;

public class MoreScore : MonoBehaviour
{
	public ManagerScript moreScore;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.name == "Object")
		{
			this.moreScore.OtherScore();
			UnityEngine.Object.Destroy(other.gameObject, 1f);
		}
	}
}
