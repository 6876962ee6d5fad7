/*
 * Lets the player drag loose ingredients with the mouse or a touch and drop them onto the targets
 * in ListEkler. A drop within 0.3 units of a target attaches the item to it for good. An item that
 * misses every target goes back to where it started. After three drops the Button is shown.
 * nextscene carries the plate over into the eating scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class DragIngridientInEkler : MonoBehaviour
{

		private bool draggingItem = false;
		private GameObject draggedObject, ObjectAttack;
		private Vector2 touchOffset, startpos, startscale;
		int perenos,count;
		public GameObject Button;
		private Bounds bounds1, bounds2, bounds3, bounds4;
		private float dista1;
		public List<GameObject> ListEkler;
		private float dist;
	void Start () {
		// Clears the shared destroy flag so this object is not removed on its first frame.
		stolblin.dest = false;
		AudioController.ReleaseStreams ();
		AudioController.PlaySound("hp-63");
	}
		void Update ()
		{

		    // Setting the count to 4 right away means the button is shown only once, even though
		    // later drops keep raising perenos.
		    if(perenos == 3)
			{
				Button.SetActive(true);
				perenos = 4;
			}
		    Debug.Log(dist);
				if (HasInput) {
						DragOrPickUp ();
				} else {
						if (draggingItem) {
				       	 	DropItem();          
						}
				}
				if(stolblin.dest)
				{
					Destroy(gameObject);
				}
		}
		
		Vector2 CurrentTouchPosition {
				get {
						return Camera.main.ScreenToWorldPoint (Input.mousePosition);
				}
		}
		
		void DragOrPickUp ()
		{		
				var inputPosition = CurrentTouchPosition;
				
				if (draggingItem) {
						draggedObject.transform.position = inputPosition + touchOffset;
				} else {
						RaycastHit2D[] touches = Physics2D.RaycastAll (inputPosition, Vector2.zero, 0.5f);
							
						if (touches.Length > 0) {
								RaycastHit2D hit = touches [0];
								if (hit.transform != null) {
									// Only the first raycast hit is checked. Objects with a
									// PolygonCollider2D cannot be dragged.
									if(!hit.transform.gameObject.GetComponent<PolygonCollider2D>())
									{
											draggingItem = true;
											draggedObject = hit.transform.gameObject;
											startpos = draggedObject.transform.position;
											Debug.Log(hit.transform.lossyScale);
											// The offset keeps the grab point under the finger, so
											// the item does not jump to centre on the pointer.
											touchOffset = (Vector2)hit.transform.position - inputPosition;	
									}
								}
						}
				}
		}
		
		bool HasInput {
				get {
						return Input.GetMouseButton (0);
				}
		}
		
		void DropItem ()
		{
		count = 0;
		foreach(GameObject gm in ListEkler)
		{
						dista1 = Vector3.Distance (draggedObject.transform.position, gm.transform.position);
						if (dista1 < 0.3) {
								// Removing the BoxCollider2D means later raycasts cannot hit the
								// item, so once placed it cannot be picked up again.
								Destroy (draggedObject.GetComponent<BoxCollider2D> ());
								draggedObject.transform.parent = gm.transform;
						} 
						else 
						{
							count++;
							// The count restarts at 0 on each drop, so reaching 9 means 9 targets
							// were missed. With nine targets and none within 0.3 units, the item
							// goes back to startpos.
							if(count >= 9)
							{
								draggedObject.transform.position = startpos;
								count = 0;
							}
						}
		}

			Debug.Log(dista1);
			// Every drop counts toward showing the button, including ones that went back to the
			// start.
			perenos++;
			draggingItem = false;
		}

		public void nextscene()
		{
			// Keeping the plate alive through the scene load lets the eating scene show what was
			// placed on it.
			DontDestroyOnLoad(GameObject.Find("Блюдо"));
			EatingController.ekler = true;
			SceneLoader.Instance.SwitchToScene(SceneLoader.Scenes.Eating);
		}
}
