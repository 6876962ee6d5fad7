/*
 * Runs a ten-step interactive sequence in one scene, with the static deystvie counter selecting
 * which input Update accepts. Taps on tagged or named colliders start steps 1–4 and 6. Step 5
 * follows a timed phase driven by the pena flag, and step 7 is a timed horizontal mouse shake. In
 * step 9, Swipe runs a timed horizontal drag, and taps there can reveal up to three kapli sprites.
 * Step 10 drags the gubka object over those sprites until all are hidden, then loads the
 * duhovkatort scene. Wait holds each step's follow-up and mostly ends in Waitpeppa, which advances
 * the counter and re-enables taps; WaitSound returns the character animator to idle after each
 * voice line, and FixedUpdate copies the clip length of whichever Animator nameanim points at into
 * timeanim, which sets Wait's delays.
 */
using UnityEngine;
using System.Collections;

public class level3 : MonoBehaviour
{

    public Animator egs, egs1, saxar, muka, bankamuka, camer, lmiska, testo, egsvmiske, egsvmiske1, saxvmiske, mukavmiske, peppa;
    /// <summary>
    /// nameanim is not a separate object; code points it at one of the other Animators so
    /// FixedUpdate can read that Animator's current state length.
    /// </summary>
    public Animator nameanim, mikser, miska, sitom, brizg;

    public static int deystvie; //номер действия
    public Ray ray;
    public RaycastHit hit;
    /// <summary>
    /// razrnashatie must be true for a tap to start steps 1–4 or 6 or to count as a miss; starting
    /// a step clears it and Waitpeppa sets it again, so taps during a step's animation are ignored.
    /// </summary>
    bool razrnashatie, kaplactive, meshtest, tryasti, active, pena, trestisito, sitonamesto, brizgblock, activepodskazka;
    /// <summary>
    /// Static, so other classes can read and change them without a reference to this component;
    /// Start resets both because static values outlive a scene load.
    /// </summary>
    public static bool activearrowtimer, mimo;
    public AnimatorStateInfo currInfo;
    /// <summary>
    /// timervzbitie counts seconds of the pena phase, which ends at 1.5 s.
    /// </summary>
    public float timeanim, timervzbitie;
    public GameObject gubka, sito, tes;
    /// <summary>
    /// kapli is read at indexes 0 to 2, so it needs at least three entries.
    /// </summary>
    public GameObject[] kapli;
    public GameObject[] DestroyEnd;
    public ParticleSystem mukasip;

    /// <summary>
    /// One seconds budget shared by the step 7 shake and the step 9 drag; each ends once it passes
    /// 5 s, and the step 8 branch of Update sets it back to zero between them.
    /// </summary>
    float timeswipe;
    float timeranimation;
    public Transform sitomuka;
    /// <summary>
    /// Number of taps on the "миска" collider in step 9; Wait's step 9 branch reveals kapli[kap -
    /// 1] only for kap 1 to 3.
    /// </summary>
    int kap = 0;
    public AudioSource AudioLangSource;
    public AudioSource sieveAudio;
    public AudioSource loshkaAudio;
    public AudioSource gubkaAudio;
    string[] nmanim;
    /// <summary>
    /// activrandomanimate allows the next random idle trigger and timeact runs the 7 s timer
    /// between them; playsound, playsoundrazmes and gubkasound let sieveAudio, loshkaAudio and
    /// gubkaAudio start once per movement instead of restarting every frame.
    /// </summary>
    bool activrandomanimate, timeact, playsound, playsoundrazmes, gubkasound;

    void Awake()
    {
        // Stopped before Start runs, so mukasip emits only after the step 7 movement code calls
        // Play.
        mukasip.Stop();
    }

    void Start()
    {
        EventSoundController.IsAddFurther = true;
        EventSoundController.IsAddFurtherShugar = true;
        kaplactive = true;
        pena = false;
        egs.Play("idle");
        egs1.Play("idle");
        saxar.Play("idle");
        muka.Play("mukaidle");
        bankamuka.Play("idle");
        camer.Play("idle");
        lmiska.Play("idle");
        testo.Play("idle");
        egsvmiske.Play("idle");
        egsvmiske1.Play("idle");
        saxvmiske.Play("idle");
        mukavmiske.Play("idle");
        mikser.Play("idle");
        sitom.Play("idle");
        lmiska.GetComponent<SpriteRenderer>().enabled = false;
        // Steps count from 1; Wait and WaitSound branch on this value.
        deystvie = 1;
        razrnashatie = true;
        activearrowtimer = true;
        gubka.SetActive(false);
        trestisito = false;
        brizgblock = false;
        mimo = false;
        activepodskazka = true;
        tryasti = true;
        meshtest = true;
        activrandomanimate = false;
        // Four names, matching Random.Range(0, 4) in Update, whose int upper bound is exclusive.
        nmanim = new string[] { "peppa_interested", "peppa_interested_kake", "peppa_help_pankake", "joy_peppa_spoon" };
        // Keeps the screen from dimming while the child plays.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        playsound = true;
        playsoundrazmes = true;
        gubkasound = true;
       
        // WaitSound(-1) evaluates deystvie + next = 1 - 1 = 0, the case that waits for hp-6's
        // length. With sound off there is nothing to wait for, so random idle animations are armed
        // at once.
        if (GameSettings.IsSoundsEnabled())
        {
            AudioController.PlaySound("hp-6");
            peppa.SetTrigger("idle_talk");
            StartCoroutine(WaitSound(-1));
        }
        else activrandomanimate = true;
    }
    void FixedUpdate()
    {
        // active is set by the first tap step and never cleared in this class, so from then on
        // every physics step copies the length of nameanim's current layer-0 state into timeanim.
        if (active)
        {
            currInfo = nameanim.GetCurrentAnimatorStateInfo(0);
            timeanim = currInfo.length;
        }
    }
    void Update()
    {
        // Fires one random trigger whenever the character animator is in idle and re-arming has
        // happened; the 7 s timer below or the idle_talk state re-arms it.
        if (peppa.GetCurrentAnimatorStateInfo(0).IsName("idle") && activrandomanimate)
        {
            peppa.SetTrigger(nmanim[Random.Range(0, 4)]);
            activrandomanimate = false;
            timeact = true;
        }
        // During a voice line the timer is cancelled and the flag set, so a random animation fires
        // as soon as the animator is back in idle.
        if (peppa.GetCurrentAnimatorStateInfo(0).IsName("idle_talk"))
        {
            timeact = false;
            activrandomanimate = true;
            timeranimation = 0f;
        }
        if (timeact)
        {
            timeranimation += Time.deltaTime;
            if (timeranimation >= 7f)
            {
                activrandomanimate = true;
                timeranimation = 0f;
            }
        }
        // Step 10, every frame the button is held: move gubka with the pointer and shrink any
        // kapli sprite within 1 world unit of it.
        if (Input.GetMouseButton(0) && deystvie == 10)
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.name == "губка")
                {
                    // z 0 is passed as the camera distance, and the result is then flattened to z
                    // 0.
                    Vector3 mouse = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
                    Vector3 objPosition = Camera.main.ScreenToWorldPoint(mouse);
                    gubka.transform.position = new Vector3(objPosition.x, objPosition.y);
                }
            }
            float distTo1 = Vector3.Distance(gubka.transform.position, kapli[0].transform.position);
            float distTo2 = Vector3.Distance(gubka.transform.position, kapli[1].transform.position);
            float distTo3 = Vector3.Distance(gubka.transform.position, kapli[2].transform.position);
            if (distTo1 <= 1f)
            {
                if (kapli[0].GetComponent<SpriteRenderer>().enabled)
                {
                    // Each frame in range subtracts 0.1 from both axes while both are
                    // non-negative, and the first frame an axis is below zero hides the sprite: a
                    // scale of 0.25 goes 0.15, 0.05, -0.05, then hides on the fourth frame.
                    if (kapli[0].transform.localScale.x >= 0f)
                    {
                        if (kapli[0].transform.localScale.y >= 0f)
                        {
                            kapli[0].transform.localScale = new Vector3(kapli[0].transform.localScale.x - 0.1f, kapli[0].transform.localScale.y - 0.1f);
                            // gubkasound is shared by all three sprites, so gubkaAudio starts once
                            // and is re-armed only when gubka is over a sprite that is, or
                            // becomes, hidden.
                            if (gubkasound)
                            {
                                if (GameSettings.IsSoundsEnabled())
                                {
                                    gubkaAudio.Play();
                                    gubkasound = false;
                                }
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
            // Same shrink-and-hide rules for kapli[1], and below for kapli[2].
            if (distTo2 <= 1f)
            {
                if (kapli[1].GetComponent<SpriteRenderer>().enabled)
                {
                    if (kapli[1].transform.localScale.x >= 0f)
                    {
                        if (kapli[1].transform.localScale.y >= 0f)
                        {
                            kapli[1].transform.localScale = new Vector3(kapli[1].transform.localScale.x - 0.1f, kapli[1].transform.localScale.y - 0.1f);
                            if (gubkasound)
                            {
                                if (GameSettings.IsSoundsEnabled())
                                {
                                    gubkaAudio.Play();
                                    gubkasound = false;
                                }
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
            if (distTo3 <= 1f)
            {
                if (kapli[2].GetComponent<SpriteRenderer>().enabled)
                {
                    if (kapli[2].transform.localScale.x >= 0f)
                    {
                        if (kapli[2].transform.localScale.y >= 0f)
                        {
                            kapli[2].transform.localScale = new Vector3(kapli[2].transform.localScale.x - 0.1f, kapli[2].transform.localScale.y - 0.1f);
                            if (gubkasound)
                            {
                                if (GameSettings.IsSoundsEnabled())
                                {
                                    gubkaAudio.Play();
                                    gubkasound = false;
                                }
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
            // Checked on every held frame, so if no kapli sprite is visible when step 10 begins,
            // the scene switches on the first press.
            if (!kapli[0].GetComponent<SpriteRenderer>().enabled && !kapli[1].GetComponent<SpriteRenderer>().enabled && !kapli[2].GetComponent<SpriteRenderer>().enabled)
            {
                SceneLoader.Instance.SwitchToScene(SceneLoader.Scenes.duhovkatort, SceneLoader.TransitionMethod.Default, -1f);
            }

            if (kapli[0].GetComponent<SpriteRenderer>().enabled || kapli[1].GetComponent<SpriteRenderer>().enabled || kapli[2].GetComponent<SpriteRenderer>().enabled)
            {
                // kaplactive lets the hp-57 prompt play once. gubka is activated only here, so it
                // stays inactive until a held frame of step 10 with a sprite visible.
                if (kaplactive)
                {
                    if (GameSettings.IsSoundsEnabled())
                    {
                        peppa.SetTrigger("idle_talk");
                        StartCoroutine(WaitSound());
                        AudioController.PlaySound("hp-57");
                    }
                    kaplactive = false;
                }
                gubka.SetActive(true);
                foreach (GameObject obj in DestroyEnd)
                {
                    Destroy(obj.GetComponent<BoxCollider>());
                }
            }
        }
        // Step 9 runs Swipe every frame; meshtest lets the hp-56 prompt play on the first frame
        // only.
        if (deystvie == 9)
        {
            camer.Play("Camera");
            Swipe();
            if (meshtest)
            {
                if (GameSettings.IsSoundsEnabled())
                {
                    AudioController.PlaySound("hp-56");
                    StartCoroutine(WaitSound());
                    peppa.SetTrigger("idle_talk");
                }
                meshtest = false;
            }
        }

        // sitonamesto is set together with deystvie 8 by the step 7 code, so this runs once.
        // Resetting timeswipe gives Swipe a fresh 5 s budget, and Wait's step 8 branch then moves
        // on to step 9 through Waitpeppa.
        if (deystvie == 8 && sitonamesto)
        {
            timeswipe = 0f;
            sitom.speed = 1f;
            sitom.Play("sitonamesto");
            StartCoroutine(Wait());
            sitonamesto = false;
        }
        // pena is set by Wait's step 4 branch. After 1.5 s of frames here the step jumps straight
        // to 5, and nameanim switches to mikser so Wait's step 5 branch waits for that clip.
        if (pena)
        {
            miska.Play("pema");
            timervzbitie += Time.deltaTime;
            if (timervzbitie >= 1.5f)
            {
                mikser.Play("stopmikser");
                testo.Play("idle");
                nameanim = mikser;
                // Wait starts before deystvie becomes 5 but reads it only after its 0.1 s pause,
                // so it takes the step 5 branch.
                StartCoroutine(Wait());
                deystvie = 5;
                pena = false;
                if (GameSettings.IsSoundsEnabled())
                {
                    AudioController.PlaySound("hp-53");
                    Debug.Log("waitsound" + deystvie);
                    peppa.SetTrigger("idle_talk");
                    StartCoroutine(WaitSound());
                }
            }
        }
        // Each valid tap plays its step's clips, points nameanim at the Animator whose length Wait
        // should wait for, clears razrnashatie and starts Wait.
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                // The "egs" tag serves both step 1 and step 2; deystvie decides which Animator
                // pair plays.
                if (hit.collider.gameObject.tag == "egs" && deystvie == 1 && razrnashatie)
                {
                    active = true;
                    Destroy(GameObject.Find("яйцотень"));
                    egs.Play("egs1tort");
                    egsvmiske.Play("egstort");
                    nameanim = egs;
                    razrnashatie = false;
                    StartCoroutine(Wait());
                    activearrowtimer = false;
                }

                if (hit.collider.gameObject.tag == "egs" && deystvie == 2 && razrnashatie)
                {
                    Destroy(GameObject.Find("яйцотень1"));
                    egs1.Play("egs2tort");
                    egsvmiske1.Play("egstort1");
                    nameanim = egs1;
                    razrnashatie = false;
                    StartCoroutine(Wait());
                    activearrowtimer = false;
                }
                if (hit.collider.gameObject.tag == "saxar" && deystvie == 3 && razrnashatie)
                {
                    saxar.Play("saxarloska");
                    saxvmiske.Play("saxar");
                    nameanim = saxar;
                    razrnashatie = false;
                    StartCoroutine(Wait());
                    activearrowtimer = false;
                }
                // Matched by collider name rather than by tag.
                if (hit.collider.name == "миксер" && deystvie == 4 && razrnashatie)
                {
                    active = true;
                    mikser.applyRootMotion = false;
                    mikser.Play("mikser");
                    nameanim = mikser;
                    razrnashatie = false;
                    StartCoroutine(Wait());
                    activearrowtimer = false;
                }


                if (hit.collider.gameObject.tag == "muka" && deystvie == 6 && razrnashatie)
                {
                    sitom.Play("sitokmiske");
                    razrnashatie = false;
                    StartCoroutine(Wait());
                    activearrowtimer = false;
                }
                else if (Input.GetMouseButton(0) && razrnashatie && activepodskazka)
                {
                    mimo = true;
                    arrow.deyblockmimo = true;
                    arrow.timer = 0f;
                    activepodskazka = false;
                    StartCoroutine(PodskazEnumerator());
                }
            }
        }

        // Step 7 is entered from Wait's step 6 branch and takes no taps.
        if (deystvie == 7)
        {
            if (tryasti)
            {
                if (GameSettings.IsSoundsEnabled())
                {
                    AudioController.PlaySound("hp-55");
                    peppa.SetTrigger("idle_talk");
                    StartCoroutine(WaitSound());
                }
                tryasti = false;
            }
            // Until Wait's step 7 branch sets trestisito, about 0.11 s later, every frame resets
            // sitomuka to full scale, replays sitomag and starts one more Wait; each of those Wait
            // calls ends by setting the same flag.
            if (!trestisito)
            {
                sitomuka.localScale = new Vector3(1.075105f, 0.2374325f);
                sitom.Play("sitomag");
                StartCoroutine(Wait());
            }
            if (trestisito)
            {
                // Time counts only while the button is held, the pointer moves horizontally and
                // the 5 s budget lasts; a held frame with no horizontal motion freezes sitom and
                // testo and pauses sieveAudio.
                if (Input.GetMouseButton(0))
                {
                    if (timeswipe <= 5f)
                    {

                        if (Input.GetAxis("Mouse X") != 0)
                        {

                            mukasip.Play();
                            sitom.Play("sitosip");
                            sitom.speed = 1f;
                            testo.Play("testo");
                            testo.speed = 1f;
                            timeswipe += Time.deltaTime;
                            if (playsound)
                            {
                                if (GameSettings.IsSoundsEnabled())
                                {
                                    sieveAudio.Play();
                                    playsound = false;
                                }
                            }
                            // The shrink is per moving frame, not per second. At 60 frames a
                            // second the 5 s budget is about 300 frames, taking x from 1.075105 to
                            // about 0.01 and y from about 0.237 to about 0.060; the else branch
                            // then zeroes it.
                            sitomuka.localScale -= new Vector3(0.00355f, 0.00059f);
                        }
                        if (Input.GetAxis("Mouse X") == 0)
                        {
                            sitom.speed = 0f;
                            testo.speed = 0f;
                            playsound = true;
                            sieveAudio.Pause();
                            mukasip.Stop();

                        }

                    }
                    else
                    {
                        // This else runs only while the button is held, so the step ends on a held
                        // frame past 5 s and moves to 8.
                        testo.speed = 0f;
                        sitom.speed = 0f;
                        sitomuka.localScale = new Vector3(0f, 0f);
                        mukasip.Stop();
                        sitonamesto = true;
                        deystvie = 8;
                        playsound = true;
                        sieveAudio.Pause();
                    }


                }

                // Releasing the button stops playback but keeps timeswipe, so the shake resumes
                // from the same point on the next press.
                if (Input.GetMouseButtonUp(0))
                {
                    sitom.speed = 0f;
                    testo.speed = 0f;
                    playsound = true;
                    sieveAudio.Pause();
                    mukasip.Stop();
                }



            }
        }
    }

    /// <summary>
    /// Waits for the length of the voice line belonging to the current step and then returns the
    /// character to idle. Steps not listed only wait here if a splash is visible. Start passes -1
    /// for the intro, which comes before step 1.
    /// </summary>
    IEnumerator WaitSound(int next = 0)
    {
        Debug.Log("waitsound" + deystvie);
        // The switch runs before the first yield, during StartCoroutine, so it uses deystvie as it
        // is at the call.
        switch (deystvie + next)
        {
            case 0:
                yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-6", true).length);
                peppa.SetTrigger("idle");
                break;
            case 1:
                yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-5", true).length);
                peppa.SetTrigger("idle");
                break;
            case 2:
                yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-4", true).length);
                peppa.SetTrigger("idle");
                break;
            case 3:
                yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-52", true).length);
                peppa.SetTrigger("idle");
                break;
            case 5:
                yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-53", true).length);
                peppa.SetTrigger("idle");
                break;
            case 6:
                yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-54", true).length);
                peppa.SetTrigger("idle");
                Debug.Log("sito");
                break;
            case 7:
                yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-55", true).length);
                peppa.SetTrigger("idle");
                break;
            case 9:
                yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-56", true).length);
                peppa.SetTrigger("idle");
                break;
        }
        // Listed steps also get this second wait of hp-57's length, and another idle trigger,
        // while any kapli sprite is visible.
        if (kapli[0].GetComponent<SpriteRenderer>().enabled || kapli[1].GetComponent<SpriteRenderer>().enabled || kapli[2].GetComponent<SpriteRenderer>().enabled)
        {
            yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-57", true).length);
            peppa.SetTrigger("idle");
        }
    }
    /// <summary>
    /// Step 9 logic, called from Update once per frame while deystvie is 9.
    /// </summary>
    public void Swipe()
    {
        // Clearing razrnashatie every frame keeps Update's tap handling and miss hint off during
        // this step.
        razrnashatie = false;
        lmiska.GetComponent<SpriteRenderer>().enabled = true;
        tes.GetComponent<SpriteRenderer>().sortingOrder = 113;

        if (Input.GetMouseButton(0) && timeswipe <= 5f)
        {
            if (Input.GetAxis("Mouse X") != 0)
            {
                lmiska.GetComponent<Animator>().Play("mloshka");
                testo.Play("razmes");
                testo.speed = 1f;
                lmiska.GetComponent<Animator>().speed = 1f;
                timeswipe += Time.deltaTime;
                if (playsoundrazmes)
                {
                    if (GameSettings.IsSoundsEnabled())
                    {
                        playsoundrazmes = false;
                        loshkaAudio.Play();
                    }
                }
            }
            if (Input.GetAxis("Mouse X") == 0)
            {
                testo.speed = 0f;
                lmiska.GetComponent<Animator>().speed = 0f;
                loshkaAudio.Pause();
                playsoundrazmes = true;
            }
        }


        // brizgblock allows one brizg clip at a time and is cleared by Wait's step 9 branch. kap
        // rises at the tap, but the matching kapli sprite is revealed only when that Wait
        // finishes.
        if (Input.GetMouseButtonDown(0) && !brizgblock)
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.name == "миска")
                {
                    active = true;
                    AudioController.PlaySound("splash");
                    AudioController.PlaySound("splash");
                    brizg.Play("brizg");
                    brizg.speed = 2f;
                    kap++;
                    nameanim = brizg;
                    brizgblock = true;
                    StartCoroutine(Wait());
                }
            }
        }

        // deystvie goes from 9 to 10, after which Update no longer calls Swipe.
        if (timeswipe >= 5f)
        {
            testo.speed = 0f;
            lmiska.GetComponent<Animator>().speed = 0f;
            deystvie = deystvie + 1;
            loshkaAudio.Pause();
        }
        if (!Input.GetMouseButton(0))
        {
            loshkaAudio.Pause();
            testo.speed = 0f;
            lmiska.GetComponent<Animator>().speed = 0f;
        }
    }

    /// <summary>
    /// Cooldown for the miss hint started in Update, re-enabling it after 4 s.
    /// </summary>
    public IEnumerator PodskazEnumerator()
    {
        yield return new WaitForSeconds(4f);
        activepodskazka = true;
    }
    /// <summary>
    /// Shared end of most steps: 1.1 s after it starts, it advances deystvie by one and re-enables
    /// taps and activearrowtimer.
    /// </summary>
    public IEnumerator Waitpeppa()
    {
        yield return new WaitForSeconds(1.1f);
        deystvie = deystvie + 1;
        razrnashatie = true;
        activearrowtimer = true;
    }
    /// <summary>
    /// Follow-up for the step just started. It reads deystvie only after its first 0.1 s pause, so
    /// a caller can change the step right after starting it, as the pena timer does. Most branches
    /// then wait for timeanim and end in Waitpeppa.
    /// </summary>
    public IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.1f);
        if (deystvie == 1)
        {
            // Waitpeppa advances the step after 1.1 s, but WaitSound starts 0.8 s in, while
            // deystvie is still 1, so it picks the hp-5 case that matches the line just played.
            // Steps 2 and 3 rely on the same timing.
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
        else if (deystvie == 2)
        {
            yield return new WaitForSeconds(timeanim);
            peppa.Play("joy_2_footOUT 0");
            StartCoroutine(Waitpeppa());
            yield return new WaitForSeconds(0.8f);
            if (GameSettings.IsSoundsEnabled())
            {
                AudioController.PlaySound("hp-4");
                peppa.SetTrigger("idle_talk");
                StartCoroutine(WaitSound());
            }
        }
        else if (deystvie == 3)
        {
            yield return new WaitForSeconds(timeanim * 2f);
            peppa.Play("joy_2_footOUT 0");
            StartCoroutine(Waitpeppa());
            yield return new WaitForSeconds(0.8f);
            if (GameSettings.IsSoundsEnabled())
            {
                AudioController.PlaySound("hp-52");
                peppa.SetTrigger("idle_talk");
                StartCoroutine(WaitSound());
            }
        }
        else if (deystvie == 4)
        {
            // Steps 4 and 5 do not call Waitpeppa here: after 3 s this sets pena, and the pena
            // timer in Update moves to step 5.
            yield return new WaitForSeconds(timeanim);
            mikser.Play("mikservzbitie");
            testo.Play("miskervzbitie");
            egsvmiske.GetComponent<SpriteRenderer>().enabled = false;

            saxvmiske.transform.localScale = new Vector3(0f, 0f, 0f);
            egsvmiske1.GetComponent<SpriteRenderer>().enabled = false;
            yield return new WaitForSeconds(3f);
            pena = true;
        }
        else if (deystvie == 5)
        {
            // Step 5 waits for mikser's clip length, which nameanim was switched to before this
            // Wait started.
            yield return new WaitForSeconds(timeanim);

            StartCoroutine(Waitpeppa());
        }
        else if (deystvie == 6)
        {
            // Sorting order 130 is raised and later lowered to 100 in step 8. hp-54 plays after
            // hp-53's length plus 1 s; that length is read even with sound off.
            yield return new WaitForSeconds(1.5f);
            sito.GetComponent<SpriteRenderer>().sortingOrder = 130;
            yield return new WaitForSeconds(0.5f);
            muka.Play("mukasito");
            bankamuka.Play("mukabanka");
            active = true;
            yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-53", true).length + 1f);
            if (GameSettings.IsSoundsEnabled())
            {
                AudioController.PlaySound("hp-54");
                peppa.SetTrigger("idle_talk");
                StartCoroutine(WaitSound());
            }
            nameanim = muka;
            // timeanim changes only in FixedUpdate, so this pause lets it pick up muka's clip
            // before the 1.5× wait below uses it.
            yield return new WaitForSeconds(0.1f);

            yield return new WaitForSeconds(timeanim * 1.5f);

            // The step moves to 7 without Waitpeppa, so razrnashatie stays false; step 7 takes no
            // taps.
            deystvie++;
        }
        else if (deystvie == 7)
        {
            yield return new WaitForSeconds(0.01f);
            trestisito = true;
        }
        else if (deystvie == 8)
        {
            yield return new WaitForSeconds(1f);
            sito.GetComponent<SpriteRenderer>().sortingOrder = 100;
            StartCoroutine(Waitpeppa());
        }
        else if (deystvie == 9)
        {
            // For example, the second tap (kap 2) reveals kapli[1]. Values above 3 match no test,
            // but miskaend still plays and brizgblock is cleared, so another tap is allowed.
            yield return new WaitForSeconds(timeanim);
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
            brizgblock = false;
            activearrowtimer = true;
        }
        else
        {
            // Other step values wait for the clip length, play joy_2_footOUT 0 and advance through
            // Waitpeppa.
            yield return new WaitForSeconds(timeanim);
            peppa.Play("joy_2_footOUT 0");
            StartCoroutine(Waitpeppa());
        }
    }
}
