/*
 * Runs a step-by-step mixing scene driven by the static step counter deystivie, which goes from 1
 * to 8. Clicks on the matching ingredient play its animation (ClickFood). Wait then uses the clip
 * length sampled in FixedUpdate to decide when to move on, and Waitpeppa advances the step and
 * reopens input. Steps 5 and 6 are timed pours that start on a press, step 7 is stirring and
 * splashing in Swipe, and step 8 wipes up the splashed drops before loading the next scene. Voice
 * prompts go through AudioController and WaitSound, which returns pepaAnim to idle once each clip
 * has finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene's flow lives in many flags on this one component and is read on every frame, so
/// changing the order in which a flag is set or cleared can stall or skip a step.
/// </summary>
public class level1 : MonoBehaviour
{
	public static level1 Instance { get; set; }


	// луч
	public Ray ray;

	public RaycastHit hit;

	// аниматоры

	public Animator pepaAnim; //пепа
	public Animator sovok; //совок 
	public Animator sol; //соль 
	public Animator loska; //ложка 
	public Animator egs; // yaywo 
	public Animator oil; // масло
	public Animator milk; //молоко 
	public Animator cam;
	public GameObject mloshka;

	//звуки и живчики
	public AudioSource pepaGovoritBlin;
	/// <summary>
	/// The current step, from 1 to 8. Update, ClickFood, Wait and WaitSound all branch on it, and
	/// only Waitpeppa and Swipe increase it.
	/// </summary>
	public static int deystivie;
	/// <summary>
	/// The length of nameanim's current state, sampled in FixedUpdate and used by Wait as its
	/// delay.
	/// </summary>
	float timeanim;

	public AnimatorStateInfo currInfo;
	public Animator nameanim;
	/// <summary>
	/// Once true, FixedUpdate keeps sampling timeanim from whichever animator nameanim points to.
	/// </summary>
	bool active;
	private bool deymuka = true;
	private bool ismilk = true;
	private bool issugar = true;
	public Animator muka1;
	public Animator mukabanka;

	public Animator saxarok;
	public Animator egsr;
	public Animator oilkapli;
	public Animator testonalivat;

	//размешивание
	private float timeswipe = 0f;

	//аниматоры брызги и размеш
	public Animator brizg;
	private float destroytimer;

	/// <summary>
	/// The gate for ingredient clicks. A valid click clears it, and Waitpeppa sets it again when
	/// the step advances. It also decides whether a stray click shows the hint.
	/// </summary>
	private bool razrnashatie = false;
	/// <summary>
	/// Set by Wait in steps 5 and 6, after the ingredient has moved into place, so that the next
	/// press starts the timed pour.
	/// </summary>
	private bool activeacceler = false;
	private bool activnakl = false;

	/// <summary>
	/// A shared timer. It measures the pour in steps 5 and 6, is reset to 0 at the end of each
	/// pour, and then counts the 3-second delay before stirring in step 7.
	/// </summary>
	private float timanimat = 0f;
	private bool naklon = false;
	private bool soundmesh = true;
	public static bool activearrowtimer = false;
	/// <summary>
	/// Latches a pour once it starts, so it keeps running after the button is released until its
	/// time is up.
	/// </summary>
	private bool down = false;
	public static bool mimo = false;
	bool blockacselerometr = false;
	private bool blockmouse = false;
	private bool activepodskazka = true;
	private bool soundkap = true;
	public GameObject testo;
	public Color startColor = Color.white;
	public Color aColor;

	public AudioSource AudioLangSource;
	public AudioSource loshkaAudio;
	public AudioSource gubkaAudio;
	private bool playsoundrazmes = true;

	public GameObject[] kapli;

	public GameObject[] DestroyEnd;

	/// <summary>
	/// Counts splashes. Wait shows drop number kap, so only the first three splashes reveal a drop.
	/// </summary>
	private float kap;

	private float timeranimation;

	private bool brizgblock;

	public GameObject gubka;

	private string[] nmanim;

	/// <summary>
	/// Allows pepaAnim to start one random trigger the next time it is in the idle state.
	/// </summary>
	private bool activrandomanimate;
	/// <summary>
	/// While true, a 7-second timer runs before the next random trigger is allowed.
	/// </summary>
	private bool timeact = false;

	/// <summary>
	/// Rearms the sponge sound, so it plays once per drop rather than on every frame of wiping.
	/// </summary>
	private bool gubkasound;

	// Use this for initialization
	void Start()
	{
		EventSoundController.IsAddFurther = true;
		EventSoundController.IsAddFurtherShugar = true;

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		activrandomanimate = false;
		nmanim = new string[] { "peppa_interested", "peppa_interested_kake", "peppa_help_pankake", "joy_peppa_spoon" };
		soundmesh = true;

		sovok.Play("mukaidle");
		sol.Play("solidle");
		loska.Play("idle");
		egs.Play("idle");
		oil.Play("idle");
		milk.Play("idle");
		cam.Play("idle");
		mloshka.GetComponent<Animator>().Play("idle");
		mloshka.gameObject.GetComponent<SpriteRenderer>().enabled = false;
		activearrowtimer = true;

		// Start resets every flag and animator, so reloading the scene always begins again at step
		// 1.
		deystivie = 1;
		muka1.Play("idle");
		mukabanka.Play("idle");
		saxarok.Play("idle");
		egsr.Play("idle");
		oilkapli.Play("idle");

		//переменные для комка
		razrnashatie = true;
		activnakl = false;
		naklon = true;
		down = false;
		testonalivat.Play("idle");
		mimo = false;
		blockacselerometr = true;
		blockmouse = true;

		//брызг
		brizgblock = false;
		gubka.SetActive(false);

		activepodskazka = true;
		soundkap = true;
		playsoundrazmes = true;
		gubkasound = true;



		// With sound off, no WaitSound runs to enable the random animations, so they are enabled
		// here directly.
		if (GameSettings.IsSoundsEnabled())
		{
			AudioController.PlaySound("hp-2");
			pepaAnim.SetTrigger("idle_talk");
			StartCoroutine(WaitSound());
		}
		else
		{
			activrandomanimate = true;
		}
	}

	// Update is called once per frame
	void Update()
	{

		// The prompts for steps 5 and 6 are played here, and not in Wait, guarded by one-shot
		// flags. Those are the steps where the pouring waits for a press.
		if (deystivie == 5)
		{
			if (GameSettings.IsSoundsEnabled() && issugar)
			{
				AudioController.PlaySound("hp-7");
				pepaAnim.SetTrigger("idle_talk");
				StartCoroutine(WaitSound());
				issugar = false;
			}
		}
		else if (deystivie == 6)
		{
			if (GameSettings.IsSoundsEnabled() && ismilk)
			{
				AudioController.PlaySound("hp-8");
				pepaAnim.SetTrigger("idle_talk");
				ismilk = false;
				StartCoroutine(WaitSound());
			}
		}

		// For example, with timeact running, 7 seconds after a random animation starts another one
		// may play, but only when the state has returned to idle.
		if ((pepaAnim.GetCurrentAnimatorStateInfo(0).IsName("idle")) && activrandomanimate)
		{
			pepaAnim.SetTrigger(nmanim[UnityEngine.Random.Range(0, 4)]);
			Debug.Log("yes");
			activrandomanimate = false;
			timeact = true;
		}
		// A talking state stops the timer and rearms the random animation, so it can play again as
		// soon as the talking ends.
		if (pepaAnim.GetCurrentAnimatorStateInfo(0).IsName("idle_talk"))
		{
			timeact = false;
			activrandomanimate = true;
			timeranimation = 0;
		}

		if (timeact)
		{
			timeranimation += Time.deltaTime;
			if (timeranimation >= 7f)
			{
				activrandomanimate = true;
				timeranimation = 0;
			}


		}





		// Step 8 runs while the button is held. The sponge follows the pointer only when the ray
		// hits the object named "губка", so a drag has to start on it.
		if (Input.GetMouseButton(0) && deystivie == 8)
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.collider.name == "губка")
				{
					Vector3 sc = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);


					Vector3 st = Camera.main.ScreenToWorldPoint(sc);

					// The two-argument Vector3 sets z to 0, which keeps the sponge on the sprite
					// plane.
					gubka.transform.position = new Vector3(st.x, st.y);
				}
			}

			// Each of the three drops is wiped when the sponge is within 1 world unit of it.
			float d = Vector3.Distance(gubka.transform.position, kapli[0].transform.position);
			float d1 = Vector3.Distance(gubka.transform.position, kapli[1].transform.position);
			float d2 = Vector3.Distance(gubka.transform.position, kapli[2].transform.position);


			if (d <= 1)
			{
				if (kapli[0].GetComponent<SpriteRenderer>().enabled)
				{

					if (kapli[0].transform.localScale.x >= 0)
					{
						if (kapli[0].transform.localScale.y >= 0)
						{
							// The scale drops by 0.1 on every frame of contact. A drop at scale 1
							// shrinks over about ten frames until a component turns negative, and
							// then it is hidden.
							kapli[0].transform.localScale = new Vector3(kapli[0].transform.localScale.x - 0.1f, kapli[0].transform.localScale.y - 0.1f);

							if (gubkasound && GameSettings.IsSoundsEnabled())
							{
								gubkaAudio.Play();
								gubkasound = false;
							}
						}
						else
						{
							gubkasound = true;
							kapli[0].GetComponent<SpriteRenderer>().enabled = false;
						}
					}
					else
					{
						gubkasound = true;
						kapli[0].GetComponent<SpriteRenderer>().enabled = false;
					}
				}
				else
				{
					gubkasound = true;
					kapli[0].GetComponent<SpriteRenderer>().enabled = false;
				}
			}

			if (d1 <= 1)
			{
				if (kapli[1].GetComponent<SpriteRenderer>().enabled)
				{

					if (kapli[1].transform.localScale.x >= 0)
					{
						if (kapli[1].transform.localScale.y >= 0f)
						{
							kapli[1].transform.localScale = new Vector3(kapli[1].transform.localScale.x - 0.1f, kapli[1].transform.localScale.y - 0.1f);

							if (gubkasound && GameSettings.IsSoundsEnabled())
							{
								gubkaAudio.Play();
								gubkasound = false;
							}
						}
						else
						{
							gubkasound = true;
							kapli[1].GetComponent<SpriteRenderer>().enabled = false;
						}
					}
					else
					{
						gubkasound = true;
						kapli[1].GetComponent<SpriteRenderer>().enabled = false;
					}
				}
				else
				{
					gubkasound = true;
					kapli[1].GetComponent<SpriteRenderer>().enabled = false;
				}
			}

			if (d2 <= 1)
			{
				if (kapli[2].GetComponent<SpriteRenderer>().enabled)
				{

					if (kapli[2].transform.localScale.x >= 0)
					{
						if (kapli[2].transform.localScale.y >= 0f)
						{
							kapli[2].transform.localScale = new Vector3(kapli[2].transform.localScale.x - 0.1f, kapli[2].transform.localScale.y - 0.1f);

							if (gubkasound && GameSettings.IsSoundsEnabled())
							{
								gubkaAudio.Play();
								gubkasound = false;
							}
						}
						else
						{
							gubkasound = true;
							kapli[2].GetComponent<SpriteRenderer>().enabled = false;
						}
					}
					else
					{
						gubkasound = true;
						kapli[2].GetComponent<SpriteRenderer>().enabled = false;
					}
				}
				else
				{
					gubkasound = true;
					kapli[2].GetComponent<SpriteRenderer>().enabled = false;
				}
			}


			// When all three drops are hidden, the scene switches. This check runs only while the
			// button is held in step 8.
			if (!kapli[0].GetComponent<SpriteRenderer>().enabled && !kapli[1].GetComponent<SpriteRenderer>().enabled
			   && !kapli[2].GetComponent<SpriteRenderer>().enabled)
			{
				SceneLoader.Instance.SwitchToScene(SceneLoader.Scenes.plita, SceneLoader.TransitionMethod.Default);
			}

			// While any drop is still visible, the sponge is shown, the colliders on the
			// DestroyEnd objects are removed, and the wipe prompt plays once.
			if (kapli[0].GetComponent<SpriteRenderer>().enabled || kapli[1].GetComponent<SpriteRenderer>().enabled || kapli[2].GetComponent<SpriteRenderer>().enabled
			   )
			{
				gubka.SetActive(true);

				foreach (GameObject g in DestroyEnd)
					Destroy(g.GetComponent<BoxCollider>());
				if (soundkap)
				{
					if (GameSettings.IsSoundsEnabled())
					{
						AudioController.PlaySound("hp-57");
						pepaAnim.SetTrigger("idle_talk");
						StartCoroutine(WaitSound());
					}
					soundkap = false;
				}
			}




		}
		// Oil pour in step 5. It needs activeacceler from Wait and a press, which down then
		// latches.
		if (activeacceler && deystivie == 5 && blockmouse)
		{
			if (Input.GetMouseButtonDown(0) || down)
			{
				blockacselerometr = false;
				down = true;
				timanimat += Time.deltaTime;
				activearrowtimer = false;
				// The bottle tilts for 3 seconds and drips from second 1. After that it is reset,
				// and Waitpeppa moves to step 6 1.1 seconds later.
				if (timanimat <= 3)
				{
					if (timanimat>=1)
					{ 
						oilkapli.Play("oilkapli");
						
					}
					oil.Play("oilnaklon");
					
					
				}
				else
				{
					oil.Play("oil");
					oilkapli.Play("idle");
					blockacselerometr = true;
					blockmouse = true;
					activeacceler = false;
					down = false;
					activearrowtimer = true;
					timanimat = 0f;
					pepaAnim.Play("joy_2_footOUT 0");
					StartCoroutine(Waitpeppa());
				}


			}
		}

		// Milk pour in step 6. It lasts 5 seconds, and then Waitpeppa moves to step 7.
		if (activeacceler && deystivie == 6 && blockmouse)
		{
			if (Input.GetMouseButtonDown(0) || down)
			{
				blockacselerometr = false;
				down = true;
				timanimat += Time.deltaTime;
				destroytimer += Time.deltaTime;
				activearrowtimer = false;
				testonalivat.Play("testo");
				if (timanimat <= 5)
				{
					if (naklon)
					{
						milk.Play("milknaklon");
					}

					// Just before the pour ends, the ingredient objects found by name are removed
					// from the scene.
					if (timanimat >= 4.9f)
					{
						Destroy(GameObject.Find("мука"));
						Destroy(GameObject.Find("sax"));
						Destroy(GameObject.Find("яйцо 1"));
					}
					if (timanimat >= 0)
					{

						milk.Play("milknalivat");
						naklon = false;
					}

				}
				else
				{
					milk.Play("milk");
					pepaAnim.Play("joy_2_footOUT 0");
					StartCoroutine(Waitpeppa());
					activeacceler = false;
					activearrowtimer = true;
					down = false;
					timanimat = 0f;
				}


			}
		}



		// ClickFood runs only when the ray hits a collider, and it reads the hit stored here.
		if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				ClickFood();
			}
		}

		// Step 7 starts 3 seconds after it begins. From then on, Swipe runs on every frame.
		if (deystivie == 7)
		{
			timanimat += Time.deltaTime;
			if (timanimat >= 3)
			{
				cam.Play("Camera");
				mloshka.gameObject.GetComponent<SpriteRenderer>().enabled = true;
				Swipe();
			}
			if (soundmesh)
			{
				if (GameSettings.IsSoundsEnabled())
				{
					AudioController.PlaySound("hp-9");
					pepaAnim.SetTrigger("idle_talk");
					StartCoroutine(WaitSound());
				}
				soundmesh = false;
			}
		}
	}


	/// <summary>
	/// Wait waits 0.1 seconds before reading timeanim, so that this physics tick has sampled the
	/// clip that was just started.
	/// </summary>
	void FixedUpdate()
	{
		if (active)
		{
			currInfo = nameanim.GetCurrentAnimatorStateInfo(0);
			timeanim = currInfo.length;
		}
	}

	//Нажатие на Продукты
	void ClickFood()
	{
		// Each ingredient responds only in its own step, and only while razrnashatie is open.
		// Clearing razrnashatie blocks repeated clicks until Waitpeppa reopens it. Flour also has
		// its own one-shot flag, deymuka.
		if (hit.collider.gameObject.tag == "muka" && deystivie == 1 && deymuka && razrnashatie)
		{
			sovok.Play("mukasovok");
			nameanim = sovok;
			active = true;
			muka1.Play("muka1");
			mukabanka.Play("mukabanka");
			deymuka = false;
			razrnashatie = false;
			StartCoroutine(Wait());
			activearrowtimer = false;
		}
		else if (hit.collider.gameObject.tag == "sol" && deystivie == 2 && razrnashatie)
		{
			sol.applyRootMotion = false;
			sol.Play("sol");
			nameanim = sol;
			razrnashatie = false;
			StartCoroutine(Wait());

			activearrowtimer = false;
		}
		else if (hit.collider.gameObject.tag == "saxar" && deystivie == 3 && razrnashatie)
		{
			loska.Play("saxarloska");
			saxarok.Play("saxar");
			nameanim = loska;
			razrnashatie = false;
			StartCoroutine(Wait());

			activearrowtimer = false;
		}
		else if (hit.collider.gameObject.tag == "egs" && deystivie == 4 && razrnashatie)
		{
			Destroy(GameObject.Find("яйцотень"));
			egs.Play("egs");
			egsr.Play("egsr");
			nameanim = egs;
			razrnashatie = false;

			StartCoroutine(Wait());
			activearrowtimer = false;

		}
		else if (hit.collider.gameObject.tag == "maslo" && deystivie == 5 && razrnashatie)
		{
			oil.applyRootMotion = false;
			oil.Play("oilvmiske");
			nameanim = oil;


			razrnashatie = false;
			StartCoroutine(Wait());
			activearrowtimer = false;

		}
		else if (hit.collider.gameObject.tag == "moloko" && deystivie == 6 && razrnashatie)
		{
			milk.applyRootMotion = false;
			milk.Play("milkvmiske");
			nameanim = milk;

			razrnashatie = false;
			StartCoroutine(Wait());
			activearrowtimer = false;

		}
		// If razrnashatie is still open here, no valid ingredient branch ran. A missed click then
		// raises mimo and resets arrow's timer, at most once every 4 seconds.
		if (Input.GetMouseButton(0))
		{
			if (razrnashatie && activepodskazka)
			{
				Debug.Log(mimo);
				mimo = true;
				arrow.deyblockmimo = true;
				arrow.timer = 0;
				activepodskazka = false;
				StartCoroutine(PodskazEnumerator());
			}
		}
	}
	IEnumerator WaitSound(int next = 0)
	{
		// The prompt length is chosen by the step at the time this starts, plus next for the
		// prompt of a step that has not begun yet. Callers start it right after playing the clip.
		switch (deystivie + next)
		{
			case 1:
			{
				yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-2", true).length);
				// Only the step 1 prompt enables the random animations, because the flag starts
				// out false.
				activrandomanimate = true;
					pepaAnim.SetTrigger("idle");
				break;
			}
			case 2:
			{
				yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-3", true).length);
					pepaAnim.SetTrigger("idle");
				break;
			}
			case 3:
			{
				yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-4", true).length);
					pepaAnim.SetTrigger("idle");
				break;
			}
			case 4:
			{
				yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-6", true).length);
					pepaAnim.SetTrigger("idle");
				break;
			}
			case 5:
			{
				yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-7", true).length);
					pepaAnim.SetTrigger("idle");
				break;
			}
			case 6:
			{
				yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-8", true).length);
					pepaAnim.SetTrigger("idle");
				break;
			}
			case 7:
			{
				yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-9", true).length);
					pepaAnim.SetTrigger("idle");
				break;
			}
			case 8:
			{
				yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-57", true).length);
					pepaAnim.SetTrigger("idle");
				break;
			}
		}
	}

	/// <summary>
	/// Advances to the next step 1.1 seconds after the joy animation starts, then reopens clicks
	/// and shows the arrow again.
	/// </summary>
	public IEnumerator Waitpeppa()
	{
		yield return new WaitForSeconds(1.1f);
		deystivie++;
		razrnashatie = true;
		activearrowtimer = true;

	}

	/// <summary>
	/// The cooldown for the missed-click hint.
	/// </summary>
	public IEnumerator PodskazEnumerator()
	{
		yield return new WaitForSeconds(4f);
		activepodskazka = true;
    }

	/// <summary>
	/// The pacing that follows each ingredient click. The delay depends on the step: 0.1 seconds
	/// plus either twice timeanim or timeanim once.
	/// </summary>
	public IEnumerator Wait()
	{
		yield return new WaitForSeconds(0.1f);
		if (deystivie == 1)
		{
			// For example, with a 1.5-second flour clip this waits 0.1 + 3 seconds, and Waitpeppa
			// then sets step 2 1.1 seconds later. WaitSound(1) looks up the prompt for that coming
			// step.
			yield return new WaitForSeconds(timeanim * 2f);
			activearrowtimer = true;
			pepaAnim.Play("joy_2_footOUT 0");
			StartCoroutine(Waitpeppa());
			if (GameSettings.IsSoundsEnabled())
			{
				AudioController.PlaySound("hp-3");
				StartCoroutine(WaitSound(1));
				pepaAnim.SetTrigger("idle_talk");
			}
		}
		else if (deystivie == 2)
		{
			yield return new WaitForSeconds(timeanim);
			pepaAnim.Play("joy_2_footOUT 0");
			StartCoroutine(Waitpeppa());
			if (GameSettings.IsSoundsEnabled())
			{

				AudioController.PlaySound("hp-4");
				pepaAnim.SetTrigger("idle_talk");
				StartCoroutine(WaitSound(1));

			}
		}
		else if (deystivie == 3)
		{
			yield return new WaitForSeconds(timeanim * 2f);
			activearrowtimer = true;
			pepaAnim.Play("joy_2_footOUT 0");
			StartCoroutine(Waitpeppa());
			if (GameSettings.IsSoundsEnabled())
			{
				AudioController.PlaySound("hp-6");
				pepaAnim.SetTrigger("idle_talk");
				StartCoroutine(WaitSound(1));

			}
		}
		else if (deystivie == 4)
		{
			yield return new WaitForSeconds(timeanim);
			pepaAnim.Play("joy_2_footOUT 0");
			StartCoroutine(Waitpeppa());
		}
		else if (deystivie == 5 || deystivie == 6)
		{
			yield return new WaitForSeconds(timeanim);
			// These two steps do not advance here. They only arm the press-to-pour handling in
			// Update.
			activeacceler = true;
			activearrowtimer = true;
		}
		else if (deystivie == 7)
		{
			Debug.Log("qqq" + timeanim);
			yield return new WaitForSeconds(timeanim);

			// Reveals the drop that matches the splash count, after the splash clip has finished.
			if (kap == 1)
			{
				kapli[0].gameObject.GetComponent<SpriteRenderer>().enabled = true;
			}
			if (kap == 2)
			{
				kapli[1].gameObject.GetComponent<SpriteRenderer>().enabled = true;
			}
			if (kap == 3)
			{
				kapli[2].gameObject.GetComponent<SpriteRenderer>().enabled = true;
			}
			brizg.Play("miskaend");
			// Clearing brizgblock allows the next splash. Until this point, Swipe ignores clicks
			// on the bowl.
			brizgblock = false;
			activeacceler = true;
			activearrowtimer = true;

		}
		else
		{
			yield return new WaitForSeconds(timeanim);
			pepaAnim.Play("joy_2_footOUT 0");
			StartCoroutine(Waitpeppa());
		}



	}

	/// <summary>
	/// Resets rend's colour to startColor, then on each frame moves it toward aColor by the
	/// fraction currTime/time.
	/// </summary>
	public IEnumerator SmoothColor(Renderer rend, Color startColor, Color aColor, float time)
	{
		// Starting at 1 with time 10 makes the first step 0.1 of the remaining distance. The loop
		// stops after about 9 seconds.
		float currTime = 1;
		rend.material.color = startColor;
		do
		{
			rend.material.color = Color.Lerp(rend.material.color, aColor, currTime / time);
			currTime += Time.deltaTime;
			yield return null;
		} while (currTime <= time);
	}

	/// <summary>
	/// Called on every frame of step 7 once the 3-second delay has passed. It closes razrnashatie
	/// so that ingredient clicks and the hint stay off.
	/// </summary>
	public void Swipe()
	{
		razrnashatie = false;
		if (Input.GetMouseButton(0) && timeswipe <= 5)
		{
			// Stirring time grows only on frames where the button is held and the pointer moves
			// horizontally. At 60 frames per second, 5 seconds is about 300 such frames.
			if (Input.GetAxis("Mouse X") != 0)
			{
				mloshka.GetComponent<Animator>().Play("mloshka");
				testonalivat.Play("razmes");
				testonalivat.speed = 1;
				mloshka.GetComponent<Animator>().speed = 1;
				timeswipe += Time.deltaTime;
				if (playsoundrazmes)
				{
					if (GameSettings.IsSoundsEnabled())
					{
						playsoundrazmes = false;
						loshkaAudio.Play();

					}
				}
				StartCoroutine(SmoothColor(testo.GetComponent<Renderer>(), Color.white, aColor, 10f));
			}
			// With no horizontal movement the animators freeze and the sound pauses, and
			// playsoundrazmes is rearmed so that the next movement plays it again.
			if (Input.GetAxis("Mouse X") == 0)
			{
				testonalivat.speed = 0f;
				mloshka.GetComponent<Animator>().speed = 0;

				loshkaAudio.Pause();
				playsoundrazmes = true;
			}

		}
		if (Input.GetMouseButtonDown(0))
		{
			if (!brizgblock)
			{
				// Uses the hit stored by Update's raycast, so the click has to land on an object
				// tagged "miska".
				if (hit.collider != null && hit.collider.gameObject.tag == "miska")
				{
					AudioController.PlaySound("splash");
					active = true;
					brizg.Play("brizg");
					brizg.speed = 2;
					// kap is increased before Wait runs, so Wait sees the new count when it picks
					// which drop to reveal.
					kap++;
					nameanim = brizg;
					brizgblock = true;
					StartCoroutine(Wait());




				}


				if (hit.collider == null)
				{
					Debug.Log(2);
				}

			}




		}
		// After 5 seconds of stirring the step advances to 8, which stops Update from calling
		// Swipe.
		if (timeswipe >= 5)
		{
			testonalivat.speed = 0f;
			mloshka.GetComponent<Animator>().speed = 0;
			deystivie++;
			loshkaAudio.Pause();
		}
		// Releasing the button always freezes the stirring animations and pauses their sound.
		if (!Input.GetMouseButton(0))
		{
			testonalivat.speed = 0f;
			loshkaAudio.Pause();
			mloshka.GetComponent<Animator>().speed = 0;
		}
	}

}
