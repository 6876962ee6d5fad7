/*
 * Runs the pancake frying scene with the step counter deystivie. Two taps on the bowl move it to
 * the pan and tilt it (steps 1 and 2), step 3 pours for 3 s, and step 4 returns the bowl and
 * starts narration. Step 5 is a timed cooking window in which a tap flips the pancake, with the
 * result read from blinup.nedobros, norm and perebros. A good flip raises countblin.count and
 * leads to the stolblin scene, while an overshoot or a burn reloads this scene. The tap steps use
 * FixedUpdate plus Wait to follow clip lengths, and WaitSound returns Peppa to idle after each
 * line.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class plita : MonoBehaviour
{
    public Ray ray;
    public RaycastHit hit;
    public Animator miska;
    public Animator blin;
    /// <summary>
    /// Current step, 0 to 6. An overshoot flip sets 0, so no step branch runs while the scene
    /// reloads.
    /// </summary>
    private int deystivie;
    private int random;
    private bool razrnashatie;
    /// <summary>
    /// Set by WaitSound once the hp-11 line ends; it lets the flip window play the hp-12 hint once.
    /// </summary>
    private bool actper;
    public AnimatorStateInfo currInfo;
    public Animator nameanim;
    public Animator PepaAnimator;
    public Animator TextSize;
    private bool active;
    /// <summary>
    /// True while a tap counts as a flip; set in the 5 to 7 s window and cleared when the pancake
    /// burns.
    /// </summary>
    private bool activeperevorot;
    /// <summary>
    /// Marks the opening hp-10 wait in WaitSound.
    /// </summary>
    private bool soundst;
    /// <summary>
    /// Makes the burn narration and sound play once.
    /// </summary>
    private bool blinzg;
    private float timeanim;
    private float timenalivat;
    /// <summary>
    /// Cooking clock of step 5; its ranges choose the colour change, the flip window, the burn and
    /// the reload.
    /// </summary>
    private float timecolorblin;
    private float timeranimation;
    public GameObject sli;
    public GameObject buttonnext;
    public ParticleSystem dum;
    public Text tcount;
    public AudioSource AudioLangSource;
    string[] nmanim;
    bool activrandomanimate;
    bool timeact;
    /// <summary>
    /// Lets the step-5 branch of WaitSound run once.
    /// </summary>
    bool talkp;
    bool actpertr;
    // Start is called before the first frame update
    
    void Awake()
    {
        // Smoke stays off until the burn window; WaitSound also tests dum.isPlaying to choose the
        // hp-15 wait.
        dum.Stop();
    }
    void Start()
    {
        talkp = true ;
       Screen.sleepTimeout = SleepTimeout.NeverSleep;
        blinzg = false;
        soundst = true;
        miska.Play("idle");
        blin.Play("idle");
        actper = false;
        deystivie = 1;
        actpertr = false;
        razrnashatie = true;
        active = false;
        activeperevorot = false;
        // Shows the pancake count held in countblin.count.
        tcount.text = countblin.count.ToString();

        
        if (GameSettings.IsSoundsEnabled())
        {
            AudioController.PlaySound("hp-10");
            PepaAnimator.SetTrigger("idle_talk");
        }
        else
        {
            activrandomanimate = true;
        }
        if (soundst && GameSettings.IsSoundsEnabled())
        {
           
            // StartCoroutine runs WaitSound up to its first yield right away, so soundst is still
            // true there and the hp-10 branch is taken before soundst is cleared below.
            StartCoroutine(WaitSound());
            soundst = false;
         
        }
        
        activrandomanimate = false;
        nmanim = new string[] { "peppa_interested", "peppa_interested_kake", "peppa_help_pankake", "joy_peppa_spoon" };


        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
   


    // Update is called once per frame
    void Update()
    {

        // Same random idle animation cycle as in the egg scene: a random trigger in idle, then a 7
        // s cooldown that is reset whenever Peppa talks.
        if (PepaAnimator.GetCurrentAnimatorStateInfo(0).IsName("idle") && activrandomanimate)
        {
            PepaAnimator.SetTrigger(nmanim[Random.Range(0, 4)]);
            activrandomanimate = false;
            timeact = true;
        }


        if (PepaAnimator.GetCurrentAnimatorStateInfo(0).IsName("idle_talk"))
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

        // Every press is checked. The bowl taps need a raycast hit, but the flip test below runs
        // for a press anywhere on screen.
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {


                // Step 1. razrnashatie stays closed until Wait finishes, so the step-2 test just
                // below cannot fire on the same tap.
                if (hit.collider.gameObject.name == "миска" && razrnashatie && deystivie == 1)
                {
                    active = true;
                    miska.Play("miskakskovorode");
                    nameanim = miska;
                    razrnashatie = false;
                    StartCoroutine(Wait());

                }
                if (hit.collider.gameObject.name == "миска" && razrnashatie && deystivie == 2)
                {
                    miska.Play("miskanaklon");
                    nameanim = miska;
                    razrnashatie = false;
                    StartCoroutine(Wait());
                    
                }



            }
            if (deystivie == 5 && activeperevorot)
            {
                // stop is raised first; each outcome branch then sets it as that outcome needs.
                blinup.stop = true;
                random = Random.Range(0, 20);

                // Short flip: the pancake falls back, stop is cleared so another try can follow,
                // and 2 s is taken off the clock. A flip at 6.0 s, for example, puts the clock at
                // 4.0, so the burn at 8 s comes 2 s later.
                if (blinup.nedobros)
                {
                    blin.Play("nedobros");
                    blinup.stop = false;
                    if(GameSettings.IsSoundsEnabled())
                    {
                        AudioController.PlaySound("hp-13");
                        PepaAnimator.SetTrigger("idle_talk");
                        StartCoroutine(WaitSound());
                    }
                   
                    AudioController.PlaySound("miss");
                    timecolorblin = timecolorblin - 2f;

                }
                // Good flip: step 6, the count is raised and shown with a text animation.
                if (blinup.norm)
                {

                    blin.Play("normbros");
                    deystivie++;
                    nameanim = blin;
                    countblin.count++;
                    Debug.Log("count = " + countblin.count);
                    TextSize.Play("sizetext");
                    tcount.text = countblin.count.ToString();
                    AudioController.PlaySound("miss");
                    blinup.stop = true;
                }
                // Overshoot: step 0 stops all step logic, and Waitperebros reloads this scene
                // after 3 s.
                if (blinup.perebros)
                {

                    blin.Play("perebros");
                    
                    deystivie = 0;
                    StartCoroutine(Waitperebros());
                    blinup.stop = true;
                    if (GameSettings.IsSoundsEnabled())
                    {
                        AudioController.PlaySound("hp-14");
                        PepaAnimator.SetTrigger("idle_talk");
                        StartCoroutine(WaitSound());
                    }
                    AudioController.PlaySound("miss");
                    AudioController.PlaySound("pancake stuck");

                }

            }






        }

        // Only a good flip reaches 6; Normbrosok shows the finished pancake and loads stolblin
        // after 5 s.
        if (deystivie == 6)
        {
            StartCoroutine(Normbrosok());
        }
        // Step 3 replays the pour clips each frame until timenalivat reaches 3 s, then tilts the
        // bowl back.
        if (deystivie == 3)
        {
            miska.Play("miskanalivat");
            blin.Play("nalivblin");
            nameanim = miska;
            razrnashatie = false;
            timenalivat = timenalivat + Time.deltaTime;
            if (timenalivat >= 3)
            {

                miska.Play("maiksanaklonnazad");
                deystivie++;
                
            }
        }

        // Step 4 lasts one frame: it starts the return clip, moves to 5 and plays hp-11, whose end
        // in WaitSound sets actper.
        if (deystivie == 4)
        {
            miska.Play("miskavozvrat");
            deystivie = deystivie + 1;
            if(GameSettings.IsSoundsEnabled())
            {
               
                AudioController.PlaySound("hp-11");
                PepaAnimator.SetTrigger("idle_talk");
                StartCoroutine(WaitSound());
            }
           
        }
        // Step 5 timeline on timecolorblin: 2 to 2.5 s plays the colour clip, 5 to 7 s opens
        // flips, 8 to 15 s burns with smoke, and from 15 s the scene reloads. Between these ranges
        // nothing is changed, so a flip at 7.5 s still counts because activeperevorot stays true
        // until 8 s.
        if (deystivie == 5)
        {
            
           
            sli.SetActive(true);

            


            timecolorblin = timecolorblin + Time.deltaTime;
            
            if (timecolorblin >= 2 && timecolorblin < 2.5)
            {
                blinup.stop = true;
                blin.Play("colorblin");
            }
            if (timecolorblin >= 5 && timecolorblin < 7)
            {
                  
                    // The first pass after hp-11 ends plays the hp-12 hint; actpertr lets
                    // WaitSound wait on it.
                    if (actper)
                    {
                        actpertr = true;
                        if (GameSettings.IsSoundsEnabled())
                        {
                            
                            AudioController.PlaySound("hp-12");
                            PepaAnimator.SetTrigger("idle_talk");
                            StartCoroutine(WaitSound());
                        }
                            
                        actper = false;

                    }
               
                activeperevorot = true;
                blinup.stop = false;

            }
            else if (timecolorblin >= 8 && timecolorblin < 15)
            {
                blinup.stop = true;
                dum.Play();
                
              

                
                activeperevorot = false;
                blin.Play("blinzgorel");
                // blinzg keeps the burn line and sound to one play, though this range runs every
                // frame for 7 s.
                if (!blinzg)
                {
                    if(GameSettings.IsSoundsEnabled())
                    {
                        AudioController.PlaySound("hp-15");
                        PepaAnimator.SetTrigger("idle_talk");
                        StartCoroutine(WaitSound());
                    }
                    
                    blinzg = true;
                    AudioController.PlaySound("burned");
                }

            }
            else if (timecolorblin >= 15)
            {
                SceneLoader.Instance.SwitchToScene(SceneLoader.Scenes.plita);
            }



        }



     
    }



    private void FixedUpdate()
    {
        if (active)
        {
            currInfo = nameanim.GetCurrentAnimatorStateInfo(0);
            timeanim = currInfo.length;
        }
       
        

    }
    /// <summary>
    /// Runs its checks in order after a narration line, waiting the matching clip length before
    /// returning Peppa to idle. Each flag is read when its check is reached, so one run can wait on
    /// more than one clip.
    /// </summary>
    IEnumerator WaitSound()
    {
        if (soundst)
        {
            yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-10").length);
            PepaAnimator.SetTrigger("idle");
            activrandomanimate = true;
            soundst = false;
        }
        
        if(deystivie == 5 && talkp)
        {
             Debug.Log("2ss");
            yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-11").length);
            PepaAnimator.SetTrigger("idle");
            talkp = false;
            actper = true;
        }
        if (actper && actpertr)
        {
            Debug.Log("222ss");
            yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-12").length);
            PepaAnimator.SetTrigger("idle");


        }
        if (blinup.nedobros)
        {
            yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-13").length);
            PepaAnimator.SetTrigger("idle");
        }
        if (blinup.perebros)
        {

            yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-14").length);
            PepaAnimator.SetTrigger("idle");
        }

        if (dum.isPlaying)
        {
           
            yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-15").length);
            PepaAnimator.SetTrigger("idle");
        }


    }

    /// <summary>
    /// The 0.1 s lets the new clip become current before timeanim, sampled in FixedUpdate, is used;
    /// then the tap step is reopened and advanced.
    /// </summary>
    public IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.1f);
        yield return new WaitForSeconds(timeanim);
        razrnashatie = true;
        deystivie = deystivie + 1;
    }

    public IEnumerator Waitperebros()
    {
        yield return new WaitForSeconds(3);
        SceneLoader.Instance.SwitchToScene(SceneLoader.Scenes.plita);
    }
    /// <summary>
    /// Gives the good flip 3 s, shows the finished pancake for 2 s, then loads stolblin.
    /// </summary>
    public IEnumerator Normbrosok()
    {
        yield return new WaitForSeconds(3);
        blin.Play("gotovblin");
        yield return new WaitForSeconds(2);
        SceneLoader.Instance.SwitchToScene(SceneLoader.Scenes.stolblin);
    }



    public void buttonext()
    {
    }
}
