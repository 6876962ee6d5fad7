/*
 * Runs a six-step cooking scene driven by the static counter deystvie. Taps on the oil, an egg,
 * the salt and the pan start steps 1, 2, 3 and 5. Step 4 is a timed fade that advances on its own,
 * and step 6 loads the next scene. Each tap starts a clip, points nameanim at its Animator and
 * sets active, so FixedUpdate copies that clip's length into timeanim; Wait then sleeps for that
 * length before moving the step on. razrnashatie lets only one step run at a time, and narration
 * is chained through WaitSt and WaitSound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class level4 : MonoBehaviour 
{
   
    public Ray ray;
    public RaycastHit hit;
    public Animator EgsAnimator;
    public Animator PeppAnimator;
    public Animator SolAnimator;
    public Animator OilAnimator;
    public Animator ScovorodaAnimator;
    /// <summary>
    /// Animator of the step now playing; FixedUpdate reads its current state length, so each tap
    /// branch sets it before setting active.
    /// </summary>
    public Animator nameanim;
    public Animator OilkapliAnimator;
    public Animator EgsVnutriAnimator;

    /// <summary>
    /// Current step, 1 to 6; static, so it is shared by every instance and reachable as
    /// level4.deystvie. The tap tests and each branch of Wait and WaitSound key off it.
    /// </summary>
    public static int deystvie;
    /// <summary>
    /// True while a tap may start the next step; each tap branch clears it and the end of that step
    /// sets it again, which blocks a second start during a step.
    /// </summary>
    private bool razrnashatie;
    private bool egsact;
    /// <summary>
    /// Set on the first tap and left on, so FixedUpdate keeps refreshing timeanim from nameanim.
    /// </summary>
    private bool active;
    /// <summary>
    /// Raised when the step-4 fade ends; Update consumes it on the following frame to move to step
    /// 5.
    /// </summary>
    private bool colorb;
    /// <summary>
    /// Allows the miss hint; cleared when a hint fires and restored 4 s later by PodskazEnumerator.
    /// </summary>
    private bool activepodskazka;
    public static bool activearrowtimer;
    public static bool mimo;
    public float timeanim;
    /// <summary>
    /// Seconds since the last random Peppa animation; at 7 s another one is allowed.
    /// </summary>
    public float timeranimation;
    public AnimatorStateInfo currInfo;
    public GameObject egs1;
    public GameObject egs2;

    private float i;
    /// <summary>
    /// Step-4 fade clock; it starts at 1, so the egg is already partly visible when the fade
    /// begins.
    /// </summary>
    private float timercolor;

    public AudioSource AudioLangSource;
    string[] nmanim;
    bool activrandomanimate;
    bool timeact;
    bool playsound;
    /// <summary>
    /// Keeps the step-6 exit Wait from being started twice.
    /// </summary>
    bool vyhod;
    // Start is called before the first frame update
    void Start()
    {
        
        
        // egsact lets the step-4 narration play once.
        egsact = true;
        EgsAnimator.Play("idle");
        SolAnimator.Play("solidle");
        OilAnimator.Play("idle");
        OilkapliAnimator.Play("idle");
        EgsVnutriAnimator.Play("idle");
        mimo = false;
        ScovorodaAnimator.Play("idle");
        razrnashatie = true;
        deystvie = 1;
        i = 39;
        timercolor = 1;
        activearrowtimer = true;
        activepodskazka = true;
        // With sound on, Peppa talks first and WaitSt chains the next line, with random animations
        // off until WaitSound turns them back on. With sound off they start at once.
        if (GameSettings.IsSoundsEnabled())
        {
            AudioController.PlaySound("hp-65");
            PeppAnimator.SetTrigger("idle_talk");
            StartCoroutine(WaitSt());
            activrandomanimate = false;
        }
        else
        {
            activrandomanimate = true;
        }
        

    // Update picks one of these four with Random.Range(0, 4); the integer overload excludes 4.
    nmanim = new string[] { "peppa_interested", "peppa_interested_kake", "peppa_help_pankake", "joy_peppa_spoon" };

        // Lets the frying sound start only once in step 4.
        playsound = true;
    }

    private void FixedUpdate()
    {
        if (active)
        {
            // timeanim follows whichever clip nameanim is playing; Wait reads it after a short
            // pause.
            currInfo = nameanim.GetCurrentAnimatorStateInfo(0);
            timeanim = currInfo.length;
        }
    }




    // Update is called once per frame
    void Update()
    {
        // A random trigger fires only when Peppa is back in idle and random animation is allowed;
        // timeact then starts the 7 s cooldown.
        if (PeppAnimator.GetCurrentAnimatorStateInfo(0).IsName("idle") && activrandomanimate )
        {
            PeppAnimator.SetTrigger(nmanim[Random.Range(0, 4)]);
            Debug.Log("yes");
            activrandomanimate = false;
            timeact = true;
        }


        // While Peppa talks, the cooldown is reset and random animation re-armed, so one plays as
        // soon as she returns to idle.
        if (PeppAnimator.GetCurrentAnimatorStateInfo(0).IsName("idle_talk"))
        {
            timeact = false;
            activrandomanimate = true;
            timeranimation = 0f;
        }
        if (timeact)
        {
            timeranimation += Time.deltaTime;
            // At 60 frames per second, for example, about 420 frames pass before the next random
            // animation.
            if (timeranimation >= 7f)
            {
                activrandomanimate = true;
                timeranimation = 0f;
            }
        }






        // Step 6 starts the Wait that leaves the scene; vyhod keeps it to one.
        if (deystvie == 6 && !vyhod)
        {
            StartCoroutine(Wait());
            vyhod = true;
        }

        Debug.Log(deystvie);
        // This runs before the step-4 block, so a colorb raised there takes effect on the next
        // frame; razrnashatie is reopened for the pan tap of step 5.
        if (colorb)
        {
            
            deystvie++;
            razrnashatie = true;
            colorb = false;
        }

        if (deystvie == 4)
        {
            if (playsound)
            {
                AudioController.PlaySound("frying");
                playsound = false;
            }
          
            // Alpha is timercolor × 255/6 cast to a byte: 42 at 1 s, 127 at 3 s and 255 at 6 s.
            timercolor = timercolor + Time.deltaTime;

            if (timercolor <= 6)
            {
                byte g = (byte)(timercolor * (255f / 6));
                egs1.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, g);
            }
            else
            {
                // Past 6 s the fade is done; colorb advances the step, and egsact makes the hp-69
                // line play only once.
                colorb = true;
                if (egsact)
                {
                    if (GameSettings.IsSoundsEnabled())
                    {
                        AudioController.PlaySound("hp-69");
                        PeppAnimator.SetTrigger("idle_talk");
                        StartCoroutine(WaitSound());
                    }
                    egsact = false;
                }
            }


        }

        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                Debug.Log(11);
                // Step 1, oil: Wait follows the pour clip, then plays the drops and opens step 2.
                if (hit.collider.gameObject.name == "масло" && deystvie == 1 && razrnashatie)
                {
                    OilAnimator.applyRootMotion = false;
                    OilAnimator.Play("masloksckovorode");
                    nameanim = OilAnimator;
                    razrnashatie = false;
                    StartCoroutine(Wait());
                    activearrowtimer = false;
                    active = true;



                }
                // Step 2 accepts any object tagged egs, not one by name.
                if (hit.collider.gameObject.tag == "egs" && deystvie == 2 && razrnashatie)
                {
                    EgsAnimator.Play("egsscovoroda");
                    nameanim = EgsAnimator;
                    razrnashatie = false;
                    StartCoroutine(Wait());
                    activearrowtimer = false;
                    active = true;

                }
                if (hit.collider.gameObject.name == "солонка" && deystvie == 3 && razrnashatie)
                {
                    SolAnimator.Play("solscovoroda");
                    nameanim = SolAnimator;
                    razrnashatie = false;
                    StartCoroutine(Wait());
                    activearrowtimer = false;
                    active = true;
                }
                if (hit.collider.gameObject.name == "сковорода" && deystvie == 5 && razrnashatie)
                {
                    ScovorodaAnimator.Play("egstotarelka");
                    nameanim = ScovorodaAnimator;
                    razrnashatie = false;
                    StartCoroutine(Wait());
                    activearrowtimer = false;
                    active = true;

                }
                else
                {
                    // This else pairs only with the step-5 pan test, so any other hit lands here.
                    // razrnashatie is false after a tap that has just started a step, which keeps
                    // that tap from also counting as a miss. A miss sets mimo, arrow.deyblockmimo
                    // and arrow.timer, then blocks further hints for 4 s.
                    if (Input.GetMouseButton(0) && razrnashatie && activepodskazka)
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
        }



    }

    IEnumerator WaitSt()
    {
        // Waits out hp-65, then plays hp-66 and hands off to WaitSound. With deystvie still 1,
        // WaitSound waits for hp-66 and turns random animations on. If the clip is not found,
        // nothing follows.
        if (LanguageAudio.GetSoundByName("hp-65") != null)
        {
            yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-65").length);
            PeppAnimator.SetTrigger("idle");
            if (GameSettings.IsSoundsEnabled())
            {
                AudioController.PlaySound("hp-66");
                PeppAnimator.SetTrigger("idle_talk");
                StartCoroutine(WaitSound());
            }
        }
        

    }


    /// <summary>
    /// Chooses the clip to wait on from deystvie at the moment it starts. Callers start it right
    /// after deystvie has moved to the step the line belongs to: for example, Wait raises 1 to 2
    /// before playing hp-67, so the 2 branch waits on hp-67.
    /// </summary>
    IEnumerator WaitSound()
    {
        if (deystvie == 1)
        {
            yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-66").length);
            PeppAnimator.SetTrigger("idle");
            activrandomanimate = true;
        }
        else if (deystvie == 2)
        {
            yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-67").length);
            PeppAnimator.SetTrigger("idle");
        }

        else if (deystvie == 3)
        {
            yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-68").length);
            PeppAnimator.SetTrigger("idle");
        }

        else if (deystvie == 4)
        {

            yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-69").length);
            PeppAnimator.SetTrigger("idle");
        }
    }



    public IEnumerator PodskazEnumerator()
    {
        yield return new WaitForSeconds(4f);
        activepodskazka = true;
    }
    /// <summary>
    /// Shared step finisher started by each tap. The 0.1 s pause lets the newly played state become
    /// current before timeanim, sampled in FixedUpdate, is read.
    /// </summary>
    public IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.1f);
        if (deystvie == 1)
        {
            // Oil: wait for the pour clip, play the drops at double speed for 2 s, send the oil
            // back, then open step 2 and play hp-67.
            yield return new WaitForSeconds(timeanim);
            OilkapliAnimator.Play("oilkapliscovoroda");
            AudioController.PlaySound("oil");
            OilkapliAnimator.speed = 2;
            yield return new WaitForSeconds(2);
            OilkapliAnimator.Play("idle");
            OilAnimator.Play("oilscovorodanazad");
            deystvie++;
            razrnashatie = true;
            activearrowtimer = true;
            if (GameSettings.IsSoundsEnabled())
            {
                AudioController.PlaySound("hp-67");
                PeppAnimator.SetTrigger("idle_talk");
                StartCoroutine(WaitSound());
            }
        }
        else if (deystvie == 2)
        {
            // Egg: fixed 2 s waits are used here instead of timeanim.
            yield return new WaitForSeconds(2f);
            EgsVnutriAnimator.Play("egsscovorodavnutri");
            yield return new WaitForSeconds(2f);
            deystvie++;
            razrnashatie = true;
            activearrowtimer = true;
            if (GameSettings.IsSoundsEnabled())
            {
                AudioController.PlaySound("hp-68");
                PeppAnimator.SetTrigger("idle_talk");
                StartCoroutine(WaitSound());
            }
        }
        else if (deystvie == 3)
        {
            // Salt: advances to 4 but leaves razrnashatie closed; the colorb handling reopens it
            // after the fade.
            yield return new WaitForSeconds(timeanim);
            deystvie++;
            activearrowtimer = true;
        }

        else if (deystvie == 5)
        {
            // Pan: after 1.9 s the plated egg egs2 appears and step 6 begins, which makes Update
            // start this coroutine again for the exit branch.
            yield return new WaitForSeconds(1.9f);
            egs2.SetActive(true);
            deystvie++;
            activearrowtimer = true;
        }

        else if (deystvie == 6)
        {
            yield return new WaitForSeconds(2);
            SceneLoader.Instance.SwitchToScene(SceneLoader.Scenes.egsstol);
        }

    }






}
