/*
 * Lets a held pointer draw with ket: once the collider named "л" is hit, ket follows the pointer
 * and objket copies spawn at the ray hit point. About two seconds of drawing, or a NextScene call,
 * resets ket, plays "hp-71" once and loads the Eating scene. Releasing the button also resets ket.
 */
using UnityEngine;
using System.Collections;

public class stolegs : MonoBehaviour {
	public GameObject ket, objket, btn;
	public Vector3 mouspositin;
	public Ray ray;
	public RaycastHit hit;
	public int sort, kus;
	float timer;
	bool active, activeris;
	bool actketch;
	Vector3 startpos;
	public Animator ketc;
	public Animator stol;
	public float dista1,dista2,dista3,dista4;
	public AudioSource AudioLangSource;
	
	void Awake () {
		
		
	}
	
	void Start () {
		
		btn.SetActive (false);
		
		actketch = true;
		
		stol.Play ("stol");
		
		kus = 0;
		ketc.Play ("idle");
		
		
		
		active = true;
		
		
		
		startpos = ket.transform.position;
		
		AudioController.PlaySound ("hp-70");
		
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		
		
	}
	
	
	void Update () {
		
		if (Input.GetMouseButton(0)) {
			
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit))
			{
				
				
				if(hit.collider.name == "л"){
					Destroy(ketc.GetComponent <BoxCollider>());
					ketc.Play ("ketchup");
					activeris = true;
				}
				
				
				
				// Destroy takes effect at the end of the frame, so the BoxCollider still exists on
				// the frame "л" is hit and drawing starts on the next frame; hits on objects
				// tagged "gran" draw nothing.
				if(ketc.GetComponent <BoxCollider>()==false &&  hit.collider.tag != "gran" && activeris == true){
					
					ketchup();
					
				}
				
			}
			
			
			
		}
		
		
		// timer grows only while ketchup draws, so this fires after about two seconds of held
		// drawing; it then runs every frame, and actketch limits the sound and the scene switch to
		// one time.
		if(timer>=2){
			
			active = false;
			
			ket.transform.position = startpos;
			
			ket.transform.rotation = Quaternion.identity;
			
			if(actketch == true){
				AudioController.PlaySound ("hp-71");
				
				
				actketch = false;
				
				
				StartCoroutine (wait());
				
			}
			
		}
		
		if (Input.GetMouseButtonUp(0)) {
			
			ket.transform.position = startpos;
			
			ket.transform.rotation = Quaternion.identity;
			
			
		}
		
	}
	
	public void NextScene() {
		active = false;
		
		ket.transform.position = startpos;
		
		ket.transform.rotation = Quaternion.identity;
		
		if(actketch == true){
			AudioController.PlaySound ("hp-71");
			
			
			actketch = false;
			
			
			StartCoroutine (wait());
			
		}
		
	}
	
	IEnumerator wait(){
		
		// Waits for the length of the "hp-71" clip plus one second before leaving.
		yield return new WaitForSeconds (LanguageAudio.GetSoundByName("hp-71", true).length + 1.0f);
		
		EatingController.egs = true;
		
		DontDestroyOnLoad (GameObject.Find ("яйцо 1"));
		
		SceneLoader.Instance.SwitchToScene(SceneLoader.Scenes.Eating);
		
	}
	
	
	void ketchup(){
		// Clearing active at the two-second mark stops both the sound and the drawing.
		if (Input.GetMouseButtonDown (0) && active == true) {
			AudioController.PlaySound ("ketchup");
			
		}
		
		
		
		if (Input.GetMouseButton(0) && active == true) {
			
			btn.SetActive (true);
			
			ket.transform.rotation = new Quaternion (0, 0, 180, 0);
			timer += Time.deltaTime;
			
			
			mouspositin = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			
			
			ket.transform.position = new Vector3 (mouspositin.x, mouspositin.y, 0);
			
			
			mouspositin = Input.mousePosition;
			
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			// hit.point comes from the raycast Update made this frame.
			Vector3 objpas = new Vector3 (hit.point.x, hit.point.y, 0);
			
			Instantiate(objket, objpas, transform.rotation);
			
			
			sort++;
			
			
			
			// Every frame, all drops tagged "ketch", old and new, get the fixed scale and are
			// parented to "яйцо 1".
			foreach (GameObject drop in GameObject.FindGameObjectsWithTag("ketch"))
			{
				
				
				drop.transform.localScale = new Vector3 (0.05271447f, 0.05271447f, 0.05271447f);
				
				drop.transform.parent = GameObject.Find ("яйцо 1").transform;
			}
			
			
		}
		
		
		
		
	}
	
}
