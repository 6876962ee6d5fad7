/*
 * Any 2D collision here clears the shared static active flag.
 */
using UnityEngine;

public class StolBlinCollider : MonoBehaviour {
	
	public static bool active;
	
	void Start () {
		
	}
	
	void Update () {
		
	}

	void OnCollisionEnter2D (Collision2D coll) {
		
		active = false;

	}


}
