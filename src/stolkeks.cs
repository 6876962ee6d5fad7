/*
 * Lets the user drag 2D items with the pointer and drop them on four targets found by name, keks1
 * to keks4. While the button is held Update moves or picks up an item, and on release it drops the
 * held one; a drop within 0.30 units of a target is parented there and loses its BoxCollider2D and
 * DragAndDropIngridient, otherwise it returns to startpos. The third drop shows button, whose butt
 * handler loads the Eating scene.
 */
using UnityEngine;
using System.Collections;
public class stolkeks 
	: MonoBehaviour
{private bool draggingItem;
	
	private GameObject draggedObject;
	Vector2 touchOffset;
	private bool eatkeks , pos;
	int perenos, deystvie, kolkeks;
	int sort;
	public Animator protven,ruka;
	public GameObject button;
	public Ray ray;
	public RaycastHit hit;
	public float timeloadscene;
	
	public float dista1,dista2,dista3,dista4;
	
	Vector3 startpos;
	
	Vector3 startscale;

	private bool zagl;
	
	private bool endsc;
	
	public AudioSource AudioLangSource;

	/// <summary>
	/// The static flag outlives scene loads, so a stale true would make Update destroy this object
	/// on its first frame.
	/// </summary>
	void Awake(){
		
		
		
		stolblin.dest = false;
	}
	void Start () {
		
		
		
		
		
		eatkeks = false;
		
		endsc = true;
		
		deystvie = 1;
		
		protven.Play ("idle");
		
		
		eatkeks = false;
		
		kolkeks = 0;
		
		// sort rises by one per drag frame across all items, so after ten drag frames the held
		// item draws at order 160, above earlier ones.
		sort = 150;
		
		zagl = true;
		
		ruka.Play ("ryka3");
		
		
		if (GameSettings.IsSoundsEnabled ()) {
			AudioController.PlaySound ("hp-50");
		}
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		
	}
	
	float dist;
	void Update () {
		
		// startpos is taken once per pick-up, on the frame after it and before the item first
		// moves. zagl blocks another capture until the next pick-up or drop.
		if(pos == true && zagl == true){
			startpos = draggedObject.transform.position;
			pos = false;
			
			
			zagl = false;
		}
		if (HasInput)
			DragOrPickUp ();
		else if (draggingItem)
			DropItem ();
		
		
		if (stolblin.dest == true) {
			
			
			
			Destroy (this.gameObject);
			
		
		}
		
	}
	
	IEnumerator WaitSound(){
		
		if (GameSettings.IsSoundsEnabled ()) {
			
			// The switch waits until the "hp-51" clip, started by butt, has had time to finish.
			yield return new WaitForSeconds (LanguageAudio.GetSoundByName("hp-51", true).length);
			
			DontDestroyOnLoad (GameObject.FindWithTag("DontDestroy"));
			
			DontDestroyOnLoad (GameObject.FindWithTag("DontDestroyFull"));
			
			SceneLoader.Instance.SwitchToScene(SceneLoader.Scenes.Eating);
	
	
			EatingController.keks = true;
			
		}
		
	}
	/// <summary>
	/// ScreenToWorldPoint returns a Vector3; the conversion to Vector2 drops z.
	/// </summary>
	private Vector2 CurrentTouchPosition
	{
		get{ 
			
			return Camera.main.ScreenToWorldPoint (Input.mousePosition);
		
		}
		
	}
	
	private void DragOrPickUp()
	{
		var inputPosition = CurrentTouchPosition;
		
		// если предмет уже перетаскивается, перемещаем его
		if (draggingItem) {
			
			draggedObject.transform.position = inputPosition + touchOffset;
			
			sort++;
			draggedObject.GetComponent <SpriteRenderer> ().sortingOrder = sort;
			pos = true;
			
			
		}
		else
		{
			
			zagl = true;
			
			// A zero direction with a 0.5 distance makes the cast a query for colliders under the
			// pointer; the first result is taken.
			RaycastHit2D[] touches = Physics2D.RaycastAll(inputPosition, Vector2.zero, 0.5f);
			
			if (touches.Length > 0)
			{
				var hit = touches[0];
				
				
				if (hit.transform != null)
				{
					
					
					draggingItem = true;
					
					draggedObject = hit.transform.gameObject;
					pos = true;
					
					// Example: item at (1, 1) and pointer at (0.8, 1.2) give offset (0.2, -0.2),
					// so the item keeps its grab point instead of jumping to the pointer.
					touchOffset = (Vector2)hit.transform.position - inputPosition;
				}
			}
		}
	}
	
	
	
	
	private bool HasInput
	{
		get
		{
			return Input.GetMouseButton(0);
		}
	}
	
	private void DropItem()
	{
		
		
		// perenos counts every drop, snapped or not, and only the third one shows button.
		perenos++;
		
		if (perenos == 3) {
			
			
			
			button.SetActive (true);
			
			
			
		}
		
		zagl = true;
		
		
		distan ();
		
		
		draggingItem = false;
	}
	
	
	public void butt(){
		
		
		
		
		// butt acts only while deystvie is 1, the value Start sets.
		if (deystvie == 1) {
			
			eatkeks = true;
			
			Destroy (GameObject.Find ("Иггридиенты"));
			
			if (GameSettings.IsSoundsEnabled ()) {
				
				AudioController.PlaySound ("hp-51");
				
				
				StartCoroutine (WaitSound ());
			} else {
				
				// With sounds off there is no clip to wait for, so the same steps run at once.
				SceneLoader.Instance.SwitchToScene(SceneLoader.Scenes.Eating);
				
				
				DontDestroyOnLoad (GameObject.FindWithTag("DontDestroy"));
				
				DontDestroyOnLoad (GameObject.FindWithTag("DontDestroyFull"));
				
				EatingController.keks = true;
				
			} 
			
			
			button.SetActive (false);
		}
		
		
	}
	
	
	public void distan(){
		
		// Targets are looked up by name on each drop, and Vector3.Distance includes z.
		dista1 = Vector3.Distance ( draggedObject.transform.position, GameObject.Find("keks1").transform.position);
		
		dista2 = Vector3.Distance ( draggedObject.transform.position, GameObject.Find("keks2").transform.position);
		
		dista3 = Vector3.Distance ( draggedObject.transform.position, GameObject.Find("keks3").transform.position);
		
		dista4 = Vector3.Distance ( draggedObject.transform.position, GameObject.Find("keks4").transform.position);
		
		
		Debug.Log (dista1 + " " + dista2 + " " + dista3 + " " + dista4);
		
		
		// Targets are tested in order and the first within 0.30 wins: with dista1 0.25 and dista2
		// 0.1, the item goes to keks1. Parenting keeps the item's world position.
		if(dista1 < 0.30f){
			
			draggedObject.transform.parent = GameObject.Find("keks1").transform;
			
			AudioController.PlaySound ("decor");
			
			
			Destroy (draggedObject.GetComponent<BoxCollider2D>());
			Destroy (draggedObject.GetComponent<DragAndDropIngridient>());
			
			
			zagl = true;
			
			
			
		}
		
		else if(dista2 < 0.30f){
			
			
			AudioController.PlaySound ("decor");
			draggedObject.transform.parent = GameObject.Find("keks2").transform;
			
			
			
			
			Destroy (draggedObject.GetComponent<BoxCollider2D>());
			Destroy (draggedObject.GetComponent<DragAndDropIngridient>());
			
			
			zagl = true;
			
			
			
		}else
			
			if(dista3 < 0.30f){
				
				
				AudioController.PlaySound ("decor");
				draggedObject.transform.parent = GameObject.Find("keks3").transform;
				
				
				
				
				Destroy (draggedObject.GetComponent<BoxCollider2D>());
				Destroy (draggedObject.GetComponent<DragAndDropIngridient>());
				
				
				zagl = true;
				
				
				
			}else
				
				if(dista4 < 0.30f){
					
					AudioController.PlaySound ("decor");
					
					draggedObject.transform.parent = GameObject.Find("keks4").transform;
					
					
					
					
					Destroy (draggedObject.GetComponent<BoxCollider2D>());
					Destroy (draggedObject.GetComponent<DragAndDropIngridient>());
					zagl = true;
					
					
					
				}else{
					// "decor" plays in every branch, including this return to startpos.
					draggedObject.transform.position = startpos;
					
					AudioController.PlaySound ("decor");
					
				}
		
		
		
		
		
	}
	
	
	
	
}
