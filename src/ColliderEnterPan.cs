/*
 * Counts a piece reaching a target. Touching "pan" raises Ekler's counter, touching "miska" raises
 * Biscuit's, and either way the piece removes itself.
 */
using UnityEngine;

public class ColliderEnterPan : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}
	void OnCollisionEnter2D(Collision2D coll){
		if(coll.gameObject.tag == "pan"){
			Ekler.EnterCollider++;
			Destroy(gameObject);
			MonoBehaviour.print( Ekler.EnterCollider);
		}
		else if(coll.gameObject.tag == "miska")
		{
			Biscuit.EnterCollider++;
			Destroy(gameObject);
			MonoBehaviour.print(Biscuit.EnterCollider);
		}

	}
}
