/*
 * Drives the biscuit-making scene as a fixed sequence of steps held in Action. Each tap from
 * EasyTouch is checked against the current step. A matching tap plays an animation, sets ActiveTap
 * to false and usually moves to the next step. The butter step turns on a swipe slicer in Update.
 * Once six butter pieces exist, they get ColliderEnterPan and are counted as they fall into the
 * bowl. Three of them landing re-enables taps and moves the camera back. The timer step then lets
 * plus and minus move a minutes value in steps of 5.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class Biscuit : MonoBehaviour
{
	/// <summary>
	/// Global gate for taps. Every accepted step sets it false; within this class only Start and
	/// ColliderInPan set it back to true.
	/// </summary>
	public static bool ActiveTap;
	public List<GameObject> egsList;
	int egsnum, egsanimcount;
	public Animator SugarAnimator, Mixer, ButterAnimator, Salt, Flour, Soda, Lime, Icebox, Miska;
	public GameObject LinePart,SodaEffect;
	Vector3 pressmouse;
	/// <summary>
	/// Raised by ColliderEnterPan each time a butter piece hits the bowl, and read and reset by
	/// ColliderInPan.
	/// </summary>
	public static int EnterCollider;
	bool IsPressed,IsSlicer,IsBlink;
	public static Biscuit Instance {
		set;get;
	}
	#region timeBakeValue
	public GameObject minute,secund,dot,plus,minus,enter,Timer;
	public int resultTime;
	#endregion
	#region Timeliness
	public Stage Action;
	
	public enum Stage {egs,sugar,mixer,butter,salt,flour,soda,lime,mixingdough,icebox,miskainicebox,timer}
	
	#endregion
	void Start () {

		// A high sorting order keeps the timer digits drawn above the scene's sprites.
		minute.GetComponent<MeshRenderer> ().sortingOrder = 1000;
		secund.GetComponent<MeshRenderer> ().sortingOrder = 1000;
		dot.GetComponent<MeshRenderer> ().sortingOrder = 1000;
		Instance = this;
		ActiveTap = true;
		Action = Stage.egs;
	}
	void OnEnable(){
		// Subscribing here and removing the handler in OnDisable stops Tap from running while the
		// component is disabled.
		EasyTouch.On_TouchStart += Tap;
	}
	void OnDisable(){
		EasyTouch.On_TouchStart -= Tap;
		
	}
	void Tap(Gesture gesture){
		if (gesture.pickedObject != null && ActiveTap){
			#region egs
			if(gesture.pickedObject.tag == "egs" && Action == Stage.egs){
				// The count goes up before it is used, so the first egg plays "egsvmiske1" on
				// egsList[0] and the second plays "egsvmiske2" on egsList[1].
				egsanimcount++;
				egsList[egsnum].GetComponent<Animator>().Play("egsvmiske"+egsanimcount);
				gesture.pickedObject.GetComponent<Animator>().Play("egsBiscuit");
				// Turning off the collider stops the same egg from being picked again.
				gesture.pickedObject.GetComponent<CircleCollider2D>().enabled = false;
				Debug.Log(Action);
				egsnum++;
				// After the second egg the sequence moves on to sugar.
				if(egsnum == 2)
				{
					Action = Stage.sugar;
				}
				ActiveTap = false;
			}
			#endregion
			#region sugar
			if(gesture.pickedObject.tag == "sugar" && Action == Stage.sugar){
				gesture.pickedObject.GetComponent<BoxCollider2D>().enabled = false;
				SugarAnimator.Play("sugarBiscuit");
				ActiveTap = false;
				Action = Stage.mixer;
			}
			#endregion
			#region mixer
			if(gesture.pickedObject.name == "mixer" && Action == Stage.mixer){
				Mixer.Play("mixer");
				ActiveTap = false;
				Action = Stage.butter;
			}
			#endregion
			#region maslo
			if(gesture.pickedObject.name == "maslo" && Action == Stage.butter){
				ActiveTap = false;
				ButterAnimator.Play("botterBiscuit");
				lookat.IsKnife = true;
				IsSlicer = true;
				Action = Stage.salt;
				// With delay 0 and restart false, the camera waits 1 s and then zooms in over 1 s
				// to size 1.51 at x -2.2, y -0.83, which frames the butter for slicing.
				CamSize(0,1.51f,-2.2f,1f,false,-0.83f);
			}
			#endregion
			#region sol
			if(gesture.pickedObject.tag == "sol" && Action == Stage.salt){
				ActiveTap = false;
				Salt.Play("saltBiscuit");
				Action = Stage.flour;
			}
			#endregion
			#region Muka
			if(gesture.pickedObject.tag == "muka" && Action == Stage.flour){
				ActiveTap = false;
				Flour.Play("flourBiscuit");
				Action = Stage.soda;
				GameObject.FindWithTag("flour").GetComponent<Animator>().Play("muka1");
			}
			#endregion
			#region Soda
			if(gesture.pickedObject.name == "сода" && Action == Stage.soda){
				ActiveTap = false;
				Soda.Play("sodaBiscuit");
				Action = Stage.lime;
			}
			#endregion
			#region Lime
			if(gesture.pickedObject.name == "лимон" && Action == Stage.lime){
				ActiveTap = false;
				Lime.Play("lime");
			}
			#endregion
			#region Mixer 2section
			if(gesture.pickedObject.name == "mixer" && Action == Stage.mixingdough){
				ActiveTap = false;
				Mixer.Play("mixingtesto");
				Action = Stage.icebox;
			}
			#endregion
			#region Miska
			if(gesture.pickedObject.tag == "miska" && Action == Stage.icebox){
				Debug.Log("Sna4ala xolod");
			}
			#endregion
			#region HolodilnickOpen
			if(gesture.pickedObject.name == "холодильник" && Action == Stage.icebox){
				ActiveTap = false;
				Icebox.Play("icedooropen");
				Action = Stage.miskainicebox;
			}
			#endregion
			#region miskainicebox
			if(gesture.pickedObject.tag == "miska" && Action == Stage.miskainicebox){
				ActiveTap = false;
				Miska.Play("miscainicebox");
				Action = Stage.timer;
			}
			#endregion
			#region plus
			if(gesture.pickedObject == plus && Action == Stage.timer)
			{
				Timers(5);
			}
			#endregion
			#region minus
			if(gesture.pickedObject == minus && Action == Stage.timer)
			{
				Timers(-5);
			}
			#endregion
			#region enter
			if(gesture.pickedObject == enter && Action == Stage.timer)
			{
			}
			#endregion
		}
	}
	
	// Update is called once per frame
	
	void Update () {
		Slicer ();
		ColliderInPan();

	}
	void Slicer(){
		if(IsSlicer){
			// The pointer is turned into world space every frame, so the line end and the slice
			// end follow it.
			Vector3 Inputs = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if (Input.GetMouseButton(0))
			{
				if(!IsPressed)
				{
					// The slice start is recorded only on the first frame the button is held.
					// Releasing the button then cuts along the line from this point to the release
					// point.
					pressmouse = Inputs;
					LinePart.GetComponent<LineParticle>().m_Points[0] = new Vector3(pressmouse.x,pressmouse.y,0); 
					LinePart.SetActive(true);
				}
				IsPressed = true;
			}
			else if(IsPressed)
			{
				SpriteSlicer2D.SliceAllSprites(pressmouse,Inputs);
				LinePart.GetComponent<LineParticle>().m_Points[0] = new Vector3(0,0,0);
				LinePart.GetComponent<LineParticle>().m_Points[1] = new Vector3(0,0,0);
				LinePart.SetActive(false);
				IsPressed = false;
			}
			LinePart.GetComponent<LineParticle>().m_Points[1] = new Vector3(Inputs.x,Inputs.y,0);
			// Six objects tagged "bootter" means the butter has been cut enough. Slicing stops,
			// and each piece becomes a falling piece that counts when it reaches the bowl.
			if(GameObject.FindGameObjectsWithTag("bootter").Length >= 6)
			{
				lookat.IsKnife = false;
				IsSlicer = false;
				foreach(GameObject slice in GameObject.FindGameObjectsWithTag("bootter"))
				{
					MonoBehaviour.print(11111);
					slice.AddComponent<ColliderEnterPan>();
					// The pieces are moved under the same parent as the bowl so they share its
					// space.
					slice.transform.parent = GameObject.Find("миска").transform.parent;
					ButterAnimator.Play("butterRotateBiscuit");
					// The new tag means later searches for "bootter" no longer find these pieces.
					slice.tag = "butterCol";
				}
			}
			
		}
	}
	void Timers(int min)
	{
		// The value steps by 5 and wraps around. Going up from 60 gives 65, which is shown as "00"
		// and reset to 0. Going down from 0 gives -5, which becomes 60. So the value stays between
		// 0 and 60.
		resultTime += min;
		if(resultTime == 0)
		{
			minute.GetComponent<TextMesh>().text = "00";
		}
		else if(resultTime == 5)
		{
			minute.GetComponent<TextMesh>().text = "05";
		}
		else if(resultTime == 10)
		{
			minute.GetComponent<TextMesh>().text = " 10";
		}
		else if(resultTime == 15)
		{
			minute.GetComponent<TextMesh>().text = " 15";
		}
		
		else if(resultTime == 25)
		{
			// Only 25 starts the confirm blink. Moving away from 25 does not call TimerConfirm
			// here; the blink callback that is still waiting calls it and turns the digits red.
			TimerConfirm();
			minute.GetComponent<TextMesh>().text = "25";
		}
		else if(resultTime == 65)
		{
			resultTime = 0;
			minute.GetComponent<TextMesh>().text = "00";
		}
		else if(resultTime == -5)
		{
			resultTime = 60;
			minute.GetComponent<TextMesh>().text = "60";
		}
		else
		{
			// Values with no special case, such as 20 or 30, are shown as plain numbers.
			minute.GetComponent<TextMesh>().text = resultTime.ToString();
		}
	}
	#region TimerConfirm
	/// <summary>
	/// At 25 the digits turn green and the enter sprite toggles every 0.3 s, calling itself again
	/// while the value stays 25; IsBlink keeps it to one loop when 25 comes back while a blink is
	/// pending. Any other value turns the digits red, hides enter and ends the loop.
	/// </summary>
	void TimerConfirm()
	{
		if(resultTime == 25)
		{
			minute.GetComponent<TextMesh>().color = new Color32(0,255,0,255);
			dot.GetComponent<TextMesh>().color = new Color32(0,255,0,255);
			secund.GetComponent<TextMesh>().color = new Color32(0,255,0,255);
			if(IsBlink)
				return;
			IsBlink = true;
			DOVirtual.DelayedCall(0.3f, () =>
			{
				IsBlink = false;
				if(enter.GetComponent<SpriteRenderer>().enabled)
				{
					enter.GetComponent<SpriteRenderer>().enabled = false;
				}
				else
				{
					enter.GetComponent<SpriteRenderer>().enabled = true;
				}
				TimerConfirm();
			},true);
		}
		else
		{
			minute.GetComponent<TextMesh>().color = new Color32(255,0,0,255);
			secund.GetComponent<TextMesh>().color = new Color32(255,0,0,255);
			dot.GetComponent<TextMesh>().color = new Color32(255,0,0,255);
			enter.GetComponent<SpriteRenderer>().enabled = false;
		}
	}
	#endregion
	void ColliderInPan()
	{
		// Three pieces in the bowl ends the butter step. The counter is reset so this runs only
		// once per batch, and taps are allowed again.
		if(EnterCollider >= 3)
		{
			ButterAnimator.Play("butterInPositionBiscuit");
			EnterCollider = 0;
			ActiveTap = true;
			// After 1.5 s the camera is tweened back to size 4 at (0.754, 0.135). One second later
			// the same values are tweened again.
			CamSize(1.5f,4f,0.754f,1,true,0.135f);
		}
	}
	public void CamSize(float DelayCall = 1.5f, float OrthoSizeCam =4, float PosXCam = 0.754f,float TimeTween = 1, bool restart = true,float PosYCam = 0.135f){
		// The true argument makes the delay ignore Time.timeScale, so the camera still moves while
		// the game is paused.
		DOVirtual.DelayedCall(DelayCall, () => {
			if(restart){
				// The restart branch always returns to size 4 at (0.754, 0.135), whatever
				// arguments were passed. Only the nested call 1 s later uses the parameters.
				Camera.main.DOOrthoSize(4f,1);
				Camera.main.transform.DOMoveX(0.754f,1f);
				Camera.main.transform.DOMoveY(0.135f,1f);
			}
			DOVirtual.DelayedCall(1f, () =>{
				Camera.main.DOOrthoSize(OrthoSizeCam,TimeTween);
				Camera.main.transform.DOMoveX(PosXCam,TimeTween);
				Camera.main.transform.DOMoveY(PosYCam,TimeTween);
			});
		},true);
	}

}
