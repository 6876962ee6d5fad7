/*
 * Runs a click-driven cooking minigame as a chain of numbered steps held in the static deystvie,
 * starting at 1. Update raycasts each mouse press and hands hits to ClickFood, which checks that
 * the hit object matches the current step, starts its animations and then starts Wait. FixedUpdate
 * keeps timeanim equal to the length of whatever animator nameanim points at, and Wait uses that
 * length to time each step. Waitpeppa then reopens clicks and advances deystvie, while WaitSound
 * returns the character to idle after each voice prompt. Step 1 pours milk while the button is
 * held, step 9 stirs and splashes through Swipe, and step 10 wipes splash drops with a sponge
 * until none remain visible, which loads the duhovka scene.
 */
using UnityEngine;
using System.Collections;

public class level2 : MonoBehaviour
{
    public Ray ray;
    /// <summary>
    /// Shared hit result: Update fills it on each mouse press before ClickFood and Swipe read it,
    /// and the sponge branch overwrites it while the button is held at step 10.
    /// </summary>
    public RaycastHit hit;
    public Animator milk;
    public Animator soda;
    public Animator muka;
    public Animator kakao;
    public Animator saxar;
    public Animator egs;
    public Animator egs1;
    public Animator camer;
    public Animator loshka;
    public Animator mukaloshka;
    public Animator peppa;
    public Animator miskamuka;
    public Animator miskaegs;
    public Animator miskaegs1;
    public Animator saxarmiska;
    public Animator testo;
    public Animator sodavmiske;
    /// <summary>
    /// Animator of the action in progress; FixedUpdate copies its current state length into
    /// timeanim once active is true.
    /// </summary>
    public Animator nameanim;
    public Animator limonkapli;
    public Animator limon;
    public Animator kakaovmiske;
    public Animator brizg;
    /// <summary>
    /// Current step number. Start sets it to 1, Waitpeppa increments it and Swipe moves it from 9
    /// to 10; ClickFood, Update and Wait all branch on it.
    /// </summary>
    public static int deystvie;
   
    /// <summary>
    /// Opens ClickFood to step actions; each accepted click clears it so repeated clicks are
    /// ignored until Waitpeppa sets it again.
    /// </summary>
    bool razrnashatie;
    

    bool gubactiv;
    bool meshtesto;

    /// <summary>
    /// Lets the flour click at step 6 go through only once.
    /// </summary>
    bool deymuka = true;
    bool active, activeacceler;

    bool blockmouse;
    bool down;
    bool blockacselerometr = true;

    /// <summary>
    /// Cleared after the first pour frame at step 1; Start resets it.
    /// </summary>
    bool naklon = true;
    bool activnakl;
    /// <summary>
    /// Blocks further bowl splashes at step 9 until Wait finishes the current splash.
    /// </summary>
    bool brizgblock = false;

    /// <summary>
    /// Rate limit for the wrong-click hint: cleared when the hint fires, set again by
    /// PodskazEnumerator after 4 s or by Waitpeppa.
    /// </summary>
    bool activepodskazka=true;
    public AnimatorStateInfo currInfo;
    /// <summary>
    /// Length in seconds of nameanim's current state, refreshed in FixedUpdate and used by Wait as
    /// the step duration.
    /// </summary>
    public float timeanim;
    /// <summary>
    /// Seconds counter shared by the step 1 pour and the step 9 delay; the pour branch resets it to
    /// 0, so step 9 counts from zero.
    /// </summary>
    public float timanimat;
    public float destroytimer;
    public float timersoda;
    /// <summary>
    /// Seconds of actual horizontal stirring at step 9; reaching 5 ends the step.
    /// </summary>
    public float timeswipe;
    /// <summary>
    /// Splash count at step 9; Wait reveals the drop at index kap-1 for values 1 to 3.
    /// </summary>
    public float kap;
    /// <summary>
    /// Seconds since the last random character animation; 7 s re-arms the next one.
    /// </summary>
    public float timeranimation;
    public ParticleSystem sodaeffect;
    public ParticleSystem sovok;

    public GameObject mloshka;
    public GameObject gubka;
    public GameObject[] ingvmiske;
    /// <summary>
    /// Splash drops wiped at step 10; the code reads indices 0, 1 and 2, so it needs at least three
    /// entries.
    /// </summary>
    public GameObject[] kapli;
    /// <summary>
    /// Objects whose BoxColliders are removed once the sponge appears at step 10.
    /// </summary>
    public GameObject[] DestroyEnd;
    public Color aColor;
    public Color bcolor;
    //переменные для стрлки
    public  static bool activearrowtimer;
    /// <summary>
    /// Set when a press hits something that is not the current step's item.
    /// </summary>
    public static bool mimo;

    public AudioSource  AudioLangSource;
    public AudioSource  loshkaAudio;
    public AudioSource  gubkaAudio;
    

  

    /// <summary>
    /// Puts every animator in its idle state, resets the step flags and starts the intro prompt.
    /// </summary>
    void Start()
    {
       EventSoundController.IsAddFurther = true;
        EventSoundController.IsAddFurtherShugar = true;

        gubactiv = true;
        milk.Play("idle");
        soda.Play("idle");
        sodavmiske.Play("idle");
        muka.Play("idle");
        mukaloshka.Play("mukaidle");
        limonkapli.Play("idle");
        limon.Play("idle");
        sodaeffect.Stop();
        
        kakao.Play("idle");
        kakaovmiske.Play("idle");
        saxar.Play("idle");
        egs.Play("idle");
        egs1.Play("idle");
        camer.Play("idle");
        loshka.Play("idle");
        miskamuka.Play("idle");
        miskaegs.Play("idle");
        miskaegs1.Play("idle");
        saxarmiska.Play("idle");
        testo.Play("idle");
        deystvie = 1;
        razrnashatie = true;
        deymuka = true;
        blockmouse = true;
        down=false;

        blockacselerometr = true;
        naklon = true;
        activnakl=false;
        mloshka.SetActive(false);
        brizgblock = false;
        gubka.SetActive(false);

        activearrowtimer = true;
        mimo = false;
        // White, used by Swipe as the dough's starting colour.
        bcolor = new Color32(255, 255, 255, 255);
        activepodskazka=true;

        meshtesto = false;
        activrandomanimate = false;

        // Random.Range(0,4) on ints excludes 4, so Update picks one of these four names, indices 0
        // to 3.
        nmanim = new string [] { "peppa_interested", "peppa_interested_kake", "peppa_help_pankake", "joy_peppa_spoon" };
        // The screen stays on during the minigame.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        playsound = true;
        playsoundrazmes = true;
        gubkasound = true;
        razmesh = true;
        // With sounds on, the character talks through the intro and random animations start only
        // after idle_talk is seen in Update.
        if(GameSettings.IsSoundsEnabled())
        {
            AudioController.PlaySound("hp-36");
            peppa.SetTrigger("idle_talk");
            // Passing -1 makes WaitSound switch on 1 + (-1) = 0, which waits for the length of
            // hp-36.
            StartCoroutine(WaitSound(-1));
        }
        else
        {
            // With sounds off there is no intro, so random animations may start right away.
            activrandomanimate = true;
        }
         
       
    }
    void FixedUpdate()
    {

        if (active)
        {
            // Reads layer 0 every physics step, so a state started by Play shows up here a moment
            // later; Wait's 0.1 s delay depends on this.
            currInfo = nameanim.GetCurrentAnimatorStateInfo(0);
            timeanim = currInfo.length;
        }
    }
    bool ismilk = true;
    bool activrandomanimate;
    string[] nmanim;
        bool timeact;
        bool playsound;
        bool playsoundrazmes;
        bool gubkasound;
        bool razmesh;

    void Update()
    { 
        // Fires one random animation when the character is back in idle, then starts the 7 s
        // cooldown.
        if(peppa.GetCurrentAnimatorStateInfo(0).IsName("idle") && activrandomanimate)
        {
            peppa.SetTrigger(nmanim[Random.Range(0,4)]);
            activrandomanimate = false;
            timeact = true;
        }
        // While the character talks, the cooldown stops and random animations are re-armed for the
        // next idle.
        if (peppa.GetCurrentAnimatorStateInfo(0).IsName("idle_talk"))
        {
            timeact = false;
            activrandomanimate = true;
            timeranimation = 0;
        }
        // Example: once timeranimation reaches 7 s, activrandomanimate is set, and the next frame
        // in idle picks a new animation.
        if (timeact)
        {
            timeranimation += Time.deltaTime;
            if (timeranimation >= 7)
            {
                activrandomanimate = true;
                timeranimation = 0;
            }
        }


        // Step 10: while the button is held, the sponge follows the pointer and shrinks any drop
        // it touches.
        if (Input.GetMouseButton(0)&&deystvie==10)
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // The sponge moves only when the ray hits the object with that exact name, so the
            // press has to start on the sponge.
            if (Physics.Raycast(ray, out hit)&&hit.collider.name=="губка")
            {
                
                
                // The screen point uses depth 0, and the new position keeps only x and y, so the
                // sponge stays at z = 0.
                Vector3 mouse_pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0F );
                Vector3 object_pos = Camera.main.ScreenToWorldPoint(mouse_pos);
                gubka.transform.position = new Vector3(object_pos.x, object_pos.y);
            }

            // Distances from the sponge to each of the three drops; the tests below use 1 world
            // unit.
            float dist=Vector3.Distance(gubka.transform.position,kapli[0].transform.position);
            float dist1=Vector3.Distance(gubka.transform.position,kapli[1].transform.position);
            float dist2 = Vector3.Distance(gubka.transform.position, kapli[2].transform.position);
            // Within range, a visible drop loses 0.1 of scale on both axes each frame; once either
            // axis is negative on a later frame, it is hidden. Example: scale 0.3 goes to 0.2,
            // 0.1, about 0, about -0.1, and is then hidden.
            if (dist <= 1f)
            {
                if (kapli[0].GetComponent<SpriteRenderer>().enabled)
                {
                    if(kapli[0].transform.localScale.x>=0)
                    {
                        if (kapli[0].transform.localScale.y >= 0)
                        {
                            kapli[0].transform.localScale = new Vector3(kapli[0].transform.localScale.x - 0.1f, kapli[0].transform.localScale.y - 0.1f);
                            // Plays the sponge sound once per contact; gubkasound is set again
                            // when a drop is hidden or the button is released.
                            if (gubkasound&& GameSettings.IsSoundsEnabled())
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
            // Same shrinking rule for drop 1, with the sound played before the scale change.
            if (dist1 <= 1f)
            {
                if (kapli[1].GetComponent<SpriteRenderer>().enabled)
                {
                    if (kapli[1].transform.localScale.x >= 0)
                    {
                        if (kapli[1].transform.localScale.y >= 0)
                        {
                            if (gubkasound && GameSettings.IsSoundsEnabled())
                            {
                                gubkaAudio.Play();
                                gubkasound = false;
                            }
                            kapli[1].transform.localScale = new Vector3(kapli[1].transform.localScale.x - 0.1f, kapli[1].transform.localScale.y - 0.1f);
                           
                            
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
            // Same shrinking rule for drop 2.
            if (dist2 <= 1f)
            {
                if (kapli[2].GetComponent<SpriteRenderer>().enabled)
                {
                    if (kapli[2].transform.localScale.x >= 0)
                    {
                        if (kapli[2].transform.localScale.y >= 0)
                        {
                            if (gubkasound && GameSettings.IsSoundsEnabled())
                            {
                                gubkaAudio.Play();
                                gubkasound = false;
                            }
                            kapli[2].transform.localScale = new Vector3(kapli[2].transform.localScale.x - 0.1f, kapli[2].transform.localScale.y - 0.1f);
                            
                            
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
            // When all three drop sprites are hidden, the minigame ends by loading the duhovka
            // scene.
            if (kapli[0].GetComponent<SpriteRenderer>().enabled==false&&
                kapli[1].GetComponent<SpriteRenderer>().enabled == false&&
                kapli[2].GetComponent<SpriteRenderer>().enabled == false)
            {
                SceneLoader.Instance.SwitchToScene(SceneLoader.Scenes.duhovka);
            }


            // While any drop is still visible, the sponge is shown and the DestroyEnd colliders
            // are removed so presses reach the sponge.
            if (kapli[0].GetComponent<SpriteRenderer>().enabled|| kapli[1].GetComponent<SpriteRenderer>().enabled|| kapli[2].GetComponent<SpriteRenderer>().enabled)
            {
                gubka.SetActive(true);
                foreach (GameObject del in DestroyEnd)
                {
                    Destroy(del.GetComponent<BoxCollider>());
                }
                // gubactiv makes the hp-43 prompt play only once.
                if (gubactiv)
                {
                    if (GameSettings.IsSoundsEnabled())
                    {
                        AudioController.PlaySound("hp-43");
                        peppa.SetTrigger("idle_talk");
                        StartCoroutine(WaitSound());
                       
                    }
                    gubactiv = false;
                }
            }
        }
        else
        {
            // Runs on every frame the button is up or the step is not 10, stopping the sponge
            // sound and re-arming it.
            gubkaAudio.Pause();
            gubkasound = true;
        }
      
        // Step 1 pour phase: activeacceler is set by Wait after the milk animation finishes.
        if (activeacceler&& deystvie==1)
        {
            if (blockmouse)
            {
                // down latches on the first press, so after that the pour keeps running every
                // frame even if the button is released.
                if (Input.GetMouseButtonDown(0) || down)
                {
                    blockacselerometr = false;
                    down = true;
                    timanimat += Time.deltaTime;
                    destroytimer += Time.deltaTime;
                    activearrowtimer = false;
//анимация льется молоко в миску
                    testo.Play("testo");
                    // Pours for the first 5 accumulated seconds.
                    if (timanimat <= 5)
                    {

                        if (naklon)
                        {
                            milk.Play("milknaklon");

                        }
                        if (timanimat >= 0f)
                        {
                            milk.Play("milknalivat");
                            // playsound makes the milk sound play once per scene.
                            if (playsound)
                            {
                                AudioController.PlaySound("milk");
                                playsound = false;
                            }
                            naklon = false;

                        }
                       
                    }
                    else
                    {
                        // After 5 s: ends the pour, cheers, and hands over to Waitpeppa, which
                        // moves to step 2.
                        milk.Play("milk");
                        peppa.Play("joy_2_footOUT 0");
                        StartCoroutine(Waitpeppa());

                        activeacceler = false;
                        activearrowtimer = true;
                        down = false;

                        timanimat = 0;
                    }
                }
            }
           
        }
        // Each new press raycasts once; ClickFood and the step 9 splash check both read this hit.
        if(Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);


            if (Physics.Raycast(ray, out hit))
            {
                ClickFood();
            }
        }
        // Step 9: waits 3 s after the step begins, then switches to the stirring view and runs
        // Swipe every frame.
        if (deystvie == 9)
        {
            // razmesh lets meshtesto be set only on the first step 9 frame, so the hp-42 prompt
            // plays once.
            if (razmesh)
            {
                meshtesto = true;
                razmesh = false;
            }
            timanimat += Time.deltaTime;
            if (timanimat >= 3)
            {
                camer.Play("Camera");

                mloshka.SetActive(true);
                // Runs every frame after the 3 s mark; it removes the ingredient objects from the
                // bowl.
                foreach (GameObject del in ingvmiske)
                {
                    Destroy(del);

                }
                // Update clears meshtesto only after StartCoroutine returns, so WaitSound still
                // sees it true and waits for hp-42's length.
                if (meshtesto)
                {
                    if (GameSettings.IsSoundsEnabled())
                    {
                        AudioController.PlaySound("hp-42");
                        peppa.SetTrigger("idle_talk");
                        StartCoroutine(WaitSound());
                    }
                    meshtesto = false;
                }
                Swipe();
            }
        }
    }


    /// <summary>
    /// Each block needs the hit's tag or name, the matching step and an open razrnashatie. It sets
    /// nameanim so FixedUpdate times the right animator, then starts Wait.
    /// </summary>
    void ClickFood()
    {
        if (hit.collider.gameObject.tag == "moloko" && deystvie == 1 && razrnashatie)
        {
            
            milk.Play("milkvmiske");
            nameanim = milk;

            razrnashatie = false;
            StartCoroutine(Wait());
            activearrowtimer = false;
           // active turns on timeanim tracking in FixedUpdate; it is never cleared in this class,
           // so later steps keep it.
           active = true;
            milk.applyRootMotion = false;
        }
        if (hit.collider.gameObject.tag == "egs" && deystvie == 2 && razrnashatie)
        {
               
            // Removes the scene object with this name before the first egg animation.
            Destroy(GameObject.Find("яйцотень"));
            egs.Play("egs1");

            miskaegs.Play("egsr");

            nameanim = egs;
            razrnashatie = false;
            StartCoroutine(Wait());
            activearrowtimer = false;
        }
        // Same tag as step 2; the step number alone selects the second egg.
        if (hit.collider.gameObject.tag == "egs" && deystvie == 3 && razrnashatie)
        {
            Destroy(GameObject.Find("яйцотень1"));
            egs1.Play("egs2");
            
            miskaegs1.Play("egsr1");
            nameanim = egs1;
            razrnashatie = false;
            StartCoroutine(Wait());
            activearrowtimer = false;
        }
        // Matched by object name rather than tag, like the lemon and cocoa blocks.
        if (hit.collider.gameObject.name == "сода" && deystvie == 4 && razrnashatie)
        {

            soda.Play("soda");
            nameanim = soda;
            
            razrnashatie = false;
           StartCoroutine(Wait());
            activearrowtimer = false;
        }
        if (hit.collider.gameObject.name == "лимон" && deystvie == 5 && razrnashatie)
        {
            limon.applyRootMotion = false;
            limon.Play("limon");
            nameanim = limon;

            razrnashatie = false;
            StartCoroutine(Wait());
            activearrowtimer = false;
        }
        // Flour also needs deymuka, so it can be accepted only once even if razrnashatie reopens.
        if (hit.collider.gameObject.tag == "muka" && deystvie == 6 && deymuka && razrnashatie)
        {
            mukaloshka.Play("mukasovok");
            nameanim = mukaloshka;
            active = true;
            miskamuka.Play("muka1");
            muka.Play("mukabanka");
            deymuka = false;
            razrnashatie = false;
            StartCoroutine(Wait());
            activearrowtimer = false;
        }
        if (hit.collider.gameObject.name == "какао" && deystvie == 7 && razrnashatie)
        {
            kakao.Play("kakao");
            nameanim = kakao;
            razrnashatie = false;
            StartCoroutine(Wait());
            activearrowtimer = false;
        }
        if (hit.collider.gameObject.tag == "saxar" && deystvie == 8 && razrnashatie)
        {
            saxar.Play("saxarloska");
            saxarmiska.Play("saxar");
            nameanim = saxar;
            razrnashatie = false;
            StartCoroutine(Wait());
            activearrowtimer = false;
        }
        else if (Input.GetMouseButton(0)&&razrnashatie)
        {
            // The hint fires at most once per 4 s; arrow.timer is reset to 0 so the arrow starts
            // over.
            if (activepodskazka)
            {

                mimo = true;
                arrow.deyblockmimo = true;
                arrow.timer = 0f;
                activepodskazka = false;
                StartCoroutine(PodskazEnumerator());
            }
        }
        

    }
    /// <summary>
    /// Waits for the prompt of the current step to finish, then returns the character to idle. Wait
    /// calls this 0.8 s into Waitpeppa's 1.1 s delay, so deystvie still holds the step whose prompt
    /// was just played. For example, step 2 plays hp-5 and waits for hp-5's length. Start passes
    /// -1 for the intro, which comes before step 1.
    /// </summary>
    IEnumerator WaitSound(int next = 0)
    {
        Debug.Log("WaitSound : "+deystvie);
        // Steps 8 and above have no case, so control goes straight to the two checks below.
        switch(deystvie + next)
        {
            case 0:
                yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-36").length);
                peppa.SetTrigger("idle");
                break;
            case 1:
                yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-6").length);
                peppa.SetTrigger("idle");
                break;
            case 2:
                yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-5").length);
                peppa.SetTrigger("idle");
                break;
            case 3:
                yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-37").length);
                peppa.SetTrigger("idle");
                break;
            case 4:
                yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-38").length);
                peppa.SetTrigger("idle");
                break;
            case 5:
                yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-39").length);
                peppa.SetTrigger("idle");
                break;
            case 6:
                yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-40").length);
                peppa.SetTrigger("idle");
                break;
            case 7:
                yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-41").length);
                peppa.SetTrigger("idle");
                break;
        }
        // Evaluated after any case wait; at step 9 it waits for hp-42's length.
        if (meshtesto)
        {
            yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-42").length);
            peppa.SetTrigger("idle");
        }
        // Evaluated when reached; at step 10, with drops visible, it waits for hp-43's length
        // before going back to idle.
        if (kapli[0].GetComponent<SpriteRenderer>().enabled || kapli[1].GetComponent<SpriteRenderer>().enabled || kapli[2].GetComponent<SpriteRenderer>().enabled)
        {
            yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-43").length);
            peppa.SetTrigger("idle");
        }
    }
    /// <summary>
    /// Re-enables the wrong-click hint 4 s after it fired.
    /// </summary>
    public IEnumerator PodskazEnumerator()
    {
        yield return new WaitForSeconds(4f);
        activepodskazka = true;
    }
    /// <summary>
    /// Ends a step: after 1.1 s, clicks, arrow and hint reopen and deystvie moves on.
    /// </summary>
    public IEnumerator Waitpeppa()
    {
        yield return new WaitForSeconds(1.1f);
        razrnashatie = true;
        activearrowtimer = true;
        activepodskazka = true;
        // The step 1 Wait branch plays no prompt, so step 1's hp-6 is started here, before the
        // increment, so that WaitSound's case 1 matches.
        if(deystvie==1)
        {
            if (GameSettings.IsSoundsEnabled())
            {
                AudioController.PlaySound("hp-6");
                peppa.SetTrigger("idle_talk");
                StartCoroutine(WaitSound());
            }
        }
        // The increment comes last, so a WaitSound started above still sees the finished step.
        deystvie++;
    }
    /// <summary>
    /// Times the step just clicked. Each branch waits out the animation, then mostly cheers, starts
    /// Waitpeppa and plays the next prompt 0.8 s later.
    /// </summary>
    public IEnumerator Wait()
    {
        // The short delay gives FixedUpdate time to load timeanim with the length of the state
        // just started.
        yield return new WaitForSeconds(0.1f);
        Debug.Log("Wait : "+deystvie);
       // Step 1 only unlocks the pour in Update; the step advances when the pour ends.
       if (deystvie == 1)
        {
            yield return new WaitForSeconds(timeanim); 
      
            activeacceler = true;
        }
        else if (deystvie == 2)
        {
           yield return new WaitForSeconds(timeanim);
            peppa.Play("joy_2_footOUT 0");
            StartCoroutine(Waitpeppa());
            yield return new WaitForSeconds(0.8f);
            if (GameSettings.IsSoundsEnabled())
            {
                AudioController.PlaySound("hp-5");
                peppa.SetTrigger("idle_talk");
                StartCoroutine(WaitSound());
            }
            
        }
       else  if (deystvie == 3)
        {
            yield return new WaitForSeconds(timeanim);
            peppa.Play("joy_2_footOUT 0");
            StartCoroutine(Waitpeppa());
            yield return new WaitForSeconds(0.8f);
            if (GameSettings.IsSoundsEnabled())
            {
                AudioController.PlaySound("hp-37");
                peppa.SetTrigger("idle_talk");
                StartCoroutine(WaitSound());
            }
        }
        else if (deystvie == 4)
        {
            // Example: with timeanim 3.5, it waits 2 s, starts the soda-in-bowl animation, then
            // waits 1.5 s, so the cheer comes 3.6 s after the click.
            yield return new WaitForSeconds(2);
            sodavmiske.Play("sodaavmiske");
             yield return new WaitForSeconds(timeanim-2);
            peppa.Play("joy_2_footOUT 0");
            StartCoroutine(Waitpeppa());
            yield return new WaitForSeconds(0.8f);
            if (GameSettings.IsSoundsEnabled())
            {
                AudioController.PlaySound("hp-38");
                peppa.SetTrigger("idle_talk");
                StartCoroutine(WaitSound());
            }
        }
        else if (deystvie == 5)
        {
            // Lemon drops and the soda particle effect run from 2 s to the end of the animation.
            yield return new WaitForSeconds(2);
            limonkapli.Play("limonkapli");
            sodavmiske.Play("sodaef");
            sodaeffect.Play();
            yield return new WaitForSeconds(timeanim - 2);
            peppa.Play("joy_2_footOUT 0");
            sodaeffect.Stop();
            StartCoroutine(Waitpeppa());
            yield return new WaitForSeconds(0.8f);
            if (GameSettings.IsSoundsEnabled())
            {
                AudioController.PlaySound("hp-39");
                peppa.SetTrigger("idle_talk");
                StartCoroutine(WaitSound());
            }
        }
        else if (deystvie == 6)
        {

            // Flour waits twice the scoop length with no cheer; for a 1.5 s state that is 3 s.
            yield return new WaitForSeconds(timeanim * 2);
            StartCoroutine(Waitpeppa());
            yield return new WaitForSeconds(0.8f);
            if (GameSettings.IsSoundsEnabled())
            {
                AudioController.PlaySound("hp-40");
                peppa.SetTrigger("idle_talk");
                StartCoroutine(WaitSound());
            }

        }
        else if (deystvie == 7)
        {
            // Cocoa enters the bowl 2.5 s in, and the rest of timeanim follows.
            yield return new WaitForSeconds(2.5f);
            kakaovmiske.Play("kakaomiska");
            yield return new WaitForSeconds(timeanim-2.5f);
            peppa.Play("joy_2_footOUT 0");
            StartCoroutine(Waitpeppa());
            yield return new WaitForSeconds(0.8f);
            if (GameSettings.IsSoundsEnabled())
            {
                AudioController.PlaySound("hp-41");
                peppa.SetTrigger("idle_talk");
                StartCoroutine(WaitSound());
            }
        }
        else if (deystvie == 8)
        {
          // Sugar plays no prompt here; step 9's hp-42 comes from Update instead.
          yield return new WaitForSeconds(timeanim*2);
            StartCoroutine(Waitpeppa());
 
        }
        else if (deystvie == 9)
        {
            // Step 9 splash: after the splash animation, the drop for the current kap count is
            // revealed.
            yield return new WaitForSeconds(timeanim);
            // kap is 1, 2 or 3 for the first three splashes; later values reveal nothing.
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
            // Clearing brizgblock allows the next bowl press to splash.
            brizgblock = false;
            activeacceler = true;

            activearrowtimer = true;
        }
        else
        {
            // Steps 10 and above cheer and advance with no prompt.
            yield return new WaitForSeconds(timeanim);
            peppa.Play("joy_2_footOUT 0");
            StartCoroutine(Waitpeppa());
        }
    }
   /// <summary>
   /// Moves a renderer's material colour from startColor toward aColor over time seconds, one step
   /// per frame.
   /// </summary>
   public IEnumerator SmoothColor(Renderer rend, Color startColor,Color aColor, float time)
    {
        // Starting at 1 makes the first blend factor 1/time instead of 0.
        float currTime = 1.0f;
        rend.material.color = startColor;
        do
        {
            // Each frame blends the current colour by currTime/time. With time 1000, the first
            // factor is 0.001, and the loop runs until currTime passes 1000.
            rend.material.color = Color.Lerp(rend.material.color, aColor, currTime / time);
            currTime += Time.deltaTime;
            yield return null;
        } while (currTime <= time);
    }
   /// <summary>
   /// Called every frame in step 9 after the 3 s delay: it stirs while the pointer moves sideways,
   /// splashes when the bowl is pressed, and advances after 5 s of stirring.
   /// </summary>
   public void Swipe()
    {
        // Keeps ClickFood closed while stirring.
        razrnashatie = false;
       
       
        // A new SmoothColor coroutine starts on every call, and each one first sets the dough to
        // bcolor.
        StartCoroutine(SmoothColor(testo.GetComponent<Renderer>(), bcolor, aColor, 1000));
        // Stirring counts only while the button is held and fewer than 5 s of movement have built
        // up.
        if (Input.GetMouseButton(0)&& timeswipe <= 5)
        {
          
            // Sideways pointer movement runs the spoon and dough animations at full speed and adds
            // the frame time to timeswipe. At 60 fps, about 300 moving frames reach 5 s.
            if (Input.GetAxis("Mouse X") != 0f)
            {
                if (playsoundrazmes && GameSettings.IsSoundsEnabled())
                {
                    playsoundrazmes = false;
                    loshkaAudio.Play();
                }
                mloshka.GetComponent<Animator>().Play("mloshka");
                testo.Play("razmes");
                testo.speed = 1f;
                mloshka.GetComponent<Animator>().speed = 1f;
                timeswipe += Time.deltaTime;
            }
           
            // Without sideways movement, both animations freeze and the spoon sound is re-armed.
            if (Input.GetAxis("Mouse X") == 0)
            {
                testo.speed = 0f;
                mloshka.GetComponent<Animator>().speed = 0;
                playsoundrazmes = true;
                loshkaAudio.Pause();
            }
        }

        // A new press on the bowl starts one splash, unless a splash is still running.
        if (Input.GetMouseButtonDown(0)&&!brizgblock)
        {
            
            // A missed raycast leaves hit with no collider, so the null check comes first.
            if (hit.collider != null && hit.collider.gameObject.tag == "miska")
            {
                active = true;
                
                brizg.Play("brizg");
                AudioController.PlaySound("splash");
                brizg.speed = 2f;
                // kap picks which drop Wait reveals when this splash ends.
                kap++;
                nameanim = brizg;
                brizgblock = true;
                StartCoroutine(Wait());
                
            }
        }
       
        
        // After 5 s of stirring, the animations stop and the step moves to 10, which ends the step
        // 9 branch in Update.
        if (timeswipe >= 5)
        {
            testo.speed = 0f;
            mloshka.GetComponent<Animator>().speed = 0;
            loshkaAudio.Pause();
            deystvie++;
        }
        // Releasing the button freezes stirring until the next press and movement.
        if (!Input.GetMouseButton(0))
        {
            testo.speed = 0f;
            loshkaAudio.Pause();
            mloshka.GetComponent<Animator>().speed = 0;
        }
    }
}
