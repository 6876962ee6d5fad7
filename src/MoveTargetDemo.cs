/*
 * Moves this object back and forth along its local z axis: each pass waits three seconds, then
 * slides for 0.6 seconds at 20 units per second.
 */
using UnityEngine;
using System.Collections;

public class MoveTargetDemo : MonoBehaviour
{
	private Transform xform;
	private bool moveForward = true;
	private float speed = 20f, duration = 0.6f, delay = 3f;

	void Start ()
	{
		xform = transform;
		StartCoroutine (MoveTarget ());
	}

	IEnumerator MoveTarget ()
	{
		yield return new WaitForSeconds (delay);

		float savedTime = Time.time;
		while(Time.time - savedTime < duration)
		{
		if (moveForward)
				xform.Translate (Vector3.forward * Time.deltaTime * speed);
		else
				xform.Translate (Vector3.back * Time.deltaTime * speed);
			
			yield return null;
		}
		moveForward = moveForward ? false : true;

		// A fresh coroutine repeats the cycle without end.
		StartCoroutine (MoveTarget ());
	}
}
