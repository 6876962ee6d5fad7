/*
 * Main menu. It plays an opening voice line and turns a 3D raycast tap on one of four items into a
 * level number. Wait then plays a short line, waits for it to finish and loads that level's scene.
 * While nothing is chosen, Helps pulses a random item every 10 s as a hint. The blok,
 * talkhrandmama and IsHelp flags tie the parts together: a tap blocks further taps, cuts short the
 * greeting chain in WaitSound and stops the hints.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Menu : MonoBehaviour {
	public GameObject menuBlin, menuTort, menuKeks, menuZnakVoprosa;
	public Ray ray;
	public RaycastHit hit;
	public AudioSource AudioLangSource;
	/// <summary>
	/// Stays true until a menu item is tapped. WaitSound checks it so the greeting lines stop once
	/// the player has chosen.
	/// </summary>
	bool talkhrandmama;
	public float time;
	public bool blok;
	public int level;
	public Animator pepaAnim ;
	public Animator pepamom;
	string BackMusic = "GameBackground";
	public GameObject peppa;
	public Texture btnTexture;
	public GUIStyle customButton;
	private float sw = Screen.width;
	private float sh = Screen.height;
	public List<GameObject> ListGm;
	bool IsHelp;
	// Use this for initialization
	void Start () {
        IsHelp = true;

		// Holds the four items in a fixed order. PulseRandomItem picks an index from 0 to 3 in
		// this list.
		ListGm = new List<GameObject>();
		ListGm.Add(menuBlin);
		ListGm.Add(menuTort);
		ListGm.Add(menuKeks);
		ListGm.Add(menuZnakVoprosa);
		talkhrandmama = true;
		Debug.Log (LanguageAudio.GetSoundByName (BackMusic));
		// Returning from the eating scene plays a different greeting, and WaitSound waits for that
		// clip instead.
		if (!EatingController.IsEating) {
			if (GameSettings.IsSoundsEnabled ()) {
				#region RedyPeppa
				pepaAnim.SetTrigger ("idle_talk");
				AudioController.PlaySound ("hp-1");
				#endregion
			}
		} else {
			if (GameSettings.IsSoundsEnabled ()) {
				pepaAnim.SetTrigger ("idle_talk");
				AudioController.PlaySound ("hp-35");
			}
		}
		pepamom.Play("idle");
		countblin.count = 0;

		StartCoroutine (WaitSound());
		// Keeps the screen on while the menu waits for input.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
Helps ();
	}
	// Update is called once per frame
	void Update () {
		// Once blok is set by Wait, all further taps are ignored, so a level is chosen only once.
		if (!blok && Input.GetMouseButtonDown (0)) {
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 100)) {
				if (hit.collider.gameObject.tag == "blin") {
					#region Animation rigged
					pepaAnim.SetTrigger ("idle");
					if (GameSettings.IsSoundsEnabled ()) {
						AudioController.ReleaseStreams ();
						AudioController.PlaySound ("gm-3");
						#region  Pepa Action
						pepamom.Play("idle_talk");
						
						#endregion
					}
					#endregion

					Debug.Log ("blin");
					StartCoroutine (Wait ());
					Debug.Log (time);
					talkhrandmama = false;
					// Levels map as blin 1, keks 2, tort 3, znak 4, matching the cases in Wait.
					level = 1;
				}
				if (hit.collider.gameObject.tag == "tort") {
					#region Animation rigged
					pepaAnim.SetTrigger ("idle");
					if (GameSettings.IsSoundsEnabled ()) {
						AudioController.ReleaseStreams ();
						AudioController.PlaySound ("gm-3");
						Debug.Log ("tort");
						#region Pepa Action
						pepamom.Play("idle_talk");
						#endregion
					}
					#endregion

					StartCoroutine (Wait ());
					talkhrandmama = false;
					level = 3;
				}
				if (hit.collider.gameObject.tag == "keks") {
					#region Animation rigged
					pepaAnim.SetTrigger ("idle");
					if (GameSettings.IsSoundsEnabled ()) {
						AudioController.ReleaseStreams ();
						AudioController.PlaySound ("gm-3");
						Debug.Log ("keks");
						pepamom.Play("idle_talk");
					}
					#endregion
					StartCoroutine (Wait ());
					level = 2;
					talkhrandmama = false;
				}
				if (hit.collider.gameObject.tag == "znak") {
					#region RedyPeppa
					pepaAnim.SetTrigger ("idle");
					if (GameSettings.IsSoundsEnabled ()) {
						AudioController.ReleaseStreams ();
						AudioController.PlaySound ("gm-3");

						#region Pepa Action
						pepamom.Play("idle_talk");
						#endregion
					}
					#endregion

					StartCoroutine (Wait ());
					level = 4;
					Debug.Log ("znak");
					talkhrandmama = false;
				}
			}
		}

	}
	IEnumerator WaitSound(){
		if (!EatingController.IsEating) {

			// Waits for the full length of the greeting clip so the next line does not play over
			// it.
			yield return new WaitForSeconds (LanguageAudio.GetSoundByName ("hp-1").length);

			// A tap during the wait clears talkhrandmama, which skips the rest of the chain.
			if (talkhrandmama && GameSettings.IsSoundsEnabled ()) {
				#region Pepa Action
				pepaAnim.SetTrigger ("idle");
				pepamom.Play("idle_talk");
				AudioController.PlaySound ("gm-1");
				#endregion
				yield return new WaitForSeconds (LanguageAudio.GetSoundByName ("gm-1").length);
				AudioController.PlaySound ("gm-2");
				yield return new WaitForSeconds (LanguageAudio.GetSoundByName ("gm-2").length);
				pepamom.SetTrigger ("gotoidle");
			} 
		} else {
			yield return new WaitForSeconds (LanguageAudio.GetSoundByName ("hp-35").length);
			if (talkhrandmama && GameSettings.IsSoundsEnabled ()) {
				#region RedyPeppa
				pepaAnim.SetTrigger ("idle");
				#endregion
			}
		}
	}
	public IEnumerator Wait(){
		yield return new WaitForSeconds (0f);

        IsHelp = false;

        // Uses the hit stored by Update, so the tapped item pulses up to 1.1 and back once, over
        // two 0.2 s loops.
        hit.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).SetLoops(2, LoopType.Yoyo);

        blok = true;
		if (GameSettings.IsSoundsEnabled ()) {
			// With sounds off there is no clip to wait for, and the scene switch follows at once.
			yield return new WaitForSeconds (LanguageAudio.GetSoundByName ("gm-3").length);
		}

		switch (level) {
		case 1:
			#region RightPeppa
			if (GameSettings.IsSoundsEnabled ()) {
				AudioController.PlaySound ("gm-6");

				#region Pepa Action
				pepamom.Play("idle_talk");
				#endregion

				yield return new WaitForSeconds (LanguageAudio.GetSoundByName ("gm-6").length);
			}
			#endregion
			SceneLoader.Instance.SwitchToScene (SceneLoader.Scenes.level1);
			pepamom.SetTrigger ("gotoidle");
			
			EatingController.IsEating = false;
			break;
		case 2:
			#region Action KEKS
			if (GameSettings.IsSoundsEnabled ()) {
				#region Pepa Action
				pepamom.Play("idle_talk");
				AudioController.PlaySound ("gm-5");
				#endregion
				yield return new WaitForSeconds (LanguageAudio.GetSoundByName ("gm-5").length);
			}
			#endregion
			SceneLoader.Instance.SwitchToScene (SceneLoader.Scenes.level2);
			pepamom.SetTrigger ("gotoidle");
			EatingController.IsEating = false;
			break;
		case 3:
			#region Action TORT
			if (GameSettings.IsSoundsEnabled ()) {
				#region Pepa Action
				pepamom.Play("idle_talk");
				AudioController.PlaySound ("gm-4");
				#endregion
				yield return new WaitForSeconds (LanguageAudio.GetSoundByName ("gm-4").length);
			}
			#endregion
			SceneLoader.Instance.SwitchToScene (SceneLoader.Scenes.level3);
			pepamom.SetTrigger ("gotoidle");
			
			EatingController.IsEating = false;
			break;
		case 4:
			#region Croissant
			SceneLoader.Instance.SwitchToScene (SceneLoader.Scenes.level4);
			pepamom.SetTrigger ("gotoidle");
			EatingController.IsEating = false;
			break;
		#endregion

		default:
			break;
		}
	}

    /// <summary>
    /// Schedules PulseRandomItem every 10 s while IsHelp stays true. OnComplete calls Helps again,
    /// so it keeps repeating until Wait clears the flag.
    /// </summary>
    void Helps()
    {
        if (IsHelp)
        {
            DG.Tweening.DOVirtual.DelayedCall(10f, PulseRandomItem, true).OnComplete(Helps);
        }
        
    }

    void PulseRandomItem()
    {
        // Random.Range with integer bounds leaves out the upper bound, so every index from 0 to 3
        // can be picked. The item pulses with four 0.3 s yoyo loops.
        ListGm[UnityEngine.Random.Range(0, 4)].transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).SetLoops(4, LoopType.Yoyo);
    }


}
