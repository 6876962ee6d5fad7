/*
 * Runs the table scene where the cooked pancake is served and filled. A tap on the pan slides it
 * out; 3 s later the pancake appears and one filling plate may be tapped. WaitSound then plays the
 * matching line and after 2 s allows a tap on the pancake, which swaps its object, zooms the
 * camera and, through SiropSound, starts the syrup stage. nextbutton takes two presses: the first
 * clears the syrups and the pan and shows ing, and the second moves to the Eating scene, keeping
 * two objects alive across the load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class stolblin : MonoBehaviour
{
    public Animator skovoroda;
    public Animator blindobavka;
    public Animator camerasize;
    public Animator eat;
    public Animator ruka;
    public Ray ray;
    public RaycastHit hit;
    public GameObject blin;
    public GameObject blinnext;
    public GameObject arrow;
    public GameObject ing;
    public GameObject tar;
    /// <summary>
    /// Filling objects, destroyed when the syrup stage starts.
    /// </summary>
    public GameObject[] ingridient;
    /// <summary>
    /// Syrup objects, shown at the syrup stage and destroyed on the first nextbutton press.
    /// </summary>
    public GameObject[] sirop;
    private float timerscv;
    private float timenextscene;
    /// <summary>
    /// Runs the 3 s timer after the pan tap.
    /// </summary>
    private bool activeblin;
    /// <summary>
    /// Open while a filling may be chosen; the first plate tap clears it, so only one filling is
    /// applied.
    /// </summary>
    private bool activdobavka;
    /// <summary>
    /// Set by WaitSound after the filling line; it allows a single tap on the pancake.
    /// </summary>
    private bool nextskinblin;
    /// <summary>
    /// Set by SiropSound; Update handles it once and clears it.
    /// </summary>
    private bool dobavkasirop;
    /// <summary>
    /// Lets hp-16 play only the first time the pancake appears.
    /// </summary>
    private bool selectnachinka;



    private bool nextscene;
    private bool activscovoroda;
    private bool eats;
    /// <summary>
    /// Press count for nextbutton: 1, then 2, then 3, after which presses do nothing.
    /// </summary>
    private int clickarrow;
    /// <summary>
    /// Chooses the SiropSound branch; Start sets it to 1.
    /// </summary>
    private int kuseat;
    public static bool dest;
    /// <summary>
    /// Static; true from the syrup stage until the first nextbutton press.
    /// </summary>
    public static bool activesirop;
    /// <summary>
    /// Key of the chosen filling, read by the switch in WaitSound.
    /// </summary>
    private string dobavka;
    public AudioSource AudioLangSource;
    private static Dictionary<string, int> hr;
    


    void Awake()
    {
      
    }

    // Start is called before the first frame update
    void Start()
    {
        
        skovoroda.Play("idle");
        activeblin = false;
        activdobavka = false;
        nextskinblin = false;
        camerasize.Play("idle");
       clickarrow = 1;
       dest = false;
       nextscene = false;
        activscovoroda = true;
       eats = false;
       
       
       kuseat = 1;
        selectnachinka = true;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;


    }

    // Update is called once per frame
    void Update()
    {

        // Each press is raycast. The pan tap works once, plate taps work only while activdobavka
        // is open, and the pancake tap works only once nextskinblin is set.
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject.name == "сковорода" && activscovoroda)
                {
                    Debug.Log(1);
                    skovoroda.Play("skovorodatarelka");
                    activeblin = true;
                    activscovoroda = false;

                }

                // All six plates follow one pattern: hp-17 if sound is on, start WaitSound, record
                // the key, play the filling clip, close the selection. WaitSound is started even
                // with sound off, when it only waits 2 s.
                if (activdobavka)
                {
                    if (hit.collider.gameObject.name == "тарелка с клубникой")
                    {
                        if (GameSettings.IsSoundsEnabled())
                        {
                            AudioController.ReleaseStreams();
                            AudioController.PlaySound("hp-17");
                        }
                        StartCoroutine(WaitSound());
                        dobavka = "klubnika";
                        blindobavka.Play("klubnika");
                        activdobavka = false;
                        AudioController.PlaySound("filling");
                    }
                    if (hit.collider.gameObject.name == "тарелка с колбасой")
                    {
                        if (GameSettings.IsSoundsEnabled())
                        {
                            AudioController.ReleaseStreams();
                            AudioController.PlaySound("hp-17");
                        }
                        
                        StartCoroutine(WaitSound());
                        dobavka = "kolbasa";
                        blindobavka.Play("kolbasa");
                        activdobavka = false;
                        AudioController.PlaySound("filling");

                    }
                    if (hit.collider.gameObject.name == "тарелка с малиной")
                    {
                        
                        if (GameSettings.IsSoundsEnabled())
                        {
                            AudioController.ReleaseStreams();
                            AudioController.PlaySound("hp-17");
                        }
                        StartCoroutine(WaitSound());
                        dobavka = "malina";
                        blindobavka.Play("malina");
                        activdobavka = false;
                        AudioController.PlaySound("filling");
                    }
                    if (hit.collider.gameObject.name == "тарелка с яблоками")
                    {
                        if (GameSettings.IsSoundsEnabled())
                        {
                            AudioController.ReleaseStreams();
                            AudioController.PlaySound("hp-17");
                        }
                        StartCoroutine(WaitSound());
                        dobavka = "yabloko";
                        blindobavka.Play("yabloko");
                        activdobavka = false;
                        AudioController.PlaySound("filling");

                    }
                    if (hit.collider.gameObject.name == "тарелка с бананом")
                    {
                        if (GameSettings.IsSoundsEnabled())
                        {
                            AudioController.ReleaseStreams();
                            AudioController.PlaySound("hp-17");
                        }
                        StartCoroutine(WaitSound());
                        dobavka = "banan";
                        blindobavka.Play("banan");
                        activdobavka = false;
                        AudioController.PlaySound("filling");

                    }
                    if (hit.collider.gameObject.name == "тарелка с творогом")
                    {
                        if (GameSettings.IsSoundsEnabled())
                        {
                            AudioController.ReleaseStreams();
                            AudioController.PlaySound("hp-17");
                        }
                        StartCoroutine(WaitSound());
                        dobavka = "tvorog";
                        blindobavka.Play("tvorog");
                        activdobavka = false;
                        AudioController.PlaySound("filling");

                    }

                    



                }
                // Destroying blin and enabling blinnext swaps the pancake object; clearing
                // nextskinblin makes this tap work once.
                if (hit.collider.gameObject.name == "блин" && nextskinblin == true)
                {
                    Destroy(blin);

                    blinnext.SetActive(true);
                    nextskinblin = false;
                    camerasize.Play("cameraplitasize");
                    StartCoroutine(SiropSound());
                }
            }
        }

        // Syrup stage, entered from SiropSound: the ingredients go, the syrups and the arrow
        // appear, and activesirop is raised.
        if (dobavkasirop == true)
        {
            if (GameSettings.IsSoundsEnabled())
            {
                AudioController.ReleaseStreams();
                AudioController.PlaySound("hp-25");
            }
            foreach (GameObject i in ingridient)
            {
                Destroy(i);
            }
            foreach (GameObject i in sirop)
            {
                i.SetActive(true);
            }
            ruka.Play("ryka2");
            arrow.SetActive(true);
            activesirop = true;
            dobavkasirop = false;
        }
        // timerscv counts up while activeblin is set. Once it passes 3 s (about 180 frames at 60
        // fps), the pancake is shown and fillings open. timerscv is not reset.
        if (activeblin)
        {
            timerscv = timerscv + Time.deltaTime;
            if (timerscv >= 3)
            {
                Debug.Log(1);
                blin.SetActive(true);
                blindobavka.Play("idle");
                activdobavka = true;
                activeblin = false;
                if(selectnachinka == true)
                {
                    if (GameSettings.IsSoundsEnabled())
                    {
                        AudioController.ReleaseStreams();
                        AudioController.PlaySound("hp-16");
                    }
                    selectnachinka = false;
                }
                
            }
        }
    



    // Shows the arrow whenever Drawline.ar is true; nextbutton clears that flag.
    if (Drawline.ar)
        {
            arrow.SetActive(true);
        }

        // Switches to main while nextscene is set; SiropSound sets it in its kuseat 4 branch.
        if (nextscene)
        {
            SceneLoader.Instance.SwitchToScene(SceneLoader.Scenes.main);
            Debug.Log("asad");
        }
    }

    /// <summary>
    /// Waits for the narration before the next stage. With kuseat 1 it waits the hp-24 length, then
    /// sets dobavkasirop for Update to handle.
    /// </summary>
    IEnumerator SiropSound()
    {
        if (kuseat == 4)
        {
            yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-35").length);
            Debug.Log(nextscene);
            nextscene = true;
        }
        else if (kuseat == 1)
        {
            yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-24").length);
             dobavkasirop = true;
            Debug.Log("ds");


        }

       

    }

    /// <summary>
    /// With sound on, waits out hp-17 and plays the line for the chosen filling, hp-18 to hp-23 by
    /// dobavka. After 2 s more it allows the pancake tap and plays hp-24. The total delay is the
    /// hp-17 length plus 2 s, or just 2 s with sound off.
    /// </summary>
    IEnumerator WaitSound()
    {
        if (GameSettings.IsSoundsEnabled())
        {
            yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-17").length);
            AudioController.ReleaseStreams();
            switch (dobavka)
            {
                case "banan":
                    AudioController.PlaySound("hp-18");
                    break;
                case "klubnika":
                    AudioController.PlaySound("hp-19");
                    break;
                case "malina":
                    AudioController.PlaySound("hp-20");
                    break;
                case "yabloko":
                    AudioController.PlaySound("hp-21");
                    break;
                case "tvorog":
                    AudioController.PlaySound("hp-22");
                    break;
                case "kolbasa":
                    AudioController.PlaySound("hp-23");
                    break;
            }
        }

        yield return new WaitForSeconds(2);


        nextskinblin = true;
        if (GameSettings.IsSoundsEnabled())
        {
            AudioController.ReleaseStreams();
            AudioController.PlaySound("hp-24");
        }
    }
    /// <summary>
    /// Handles two presses in order. First press: the syrups and the pan object are destroyed,
    /// GetColor.razreshitnalivat and Drawline.ar are cleared, the arrow is hidden and ing is shown.
    /// </summary>
    public void nextbutton()
    {
        Debug.Log(clickarrow);
        if (clickarrow == 1)
        {
            foreach (GameObject i in sirop)
            {
                Destroy(i);
            }
            if (GameSettings.IsSoundsEnabled())
            {
                AudioController.ReleaseStreams();
                AudioController.PlaySound("hp-33");
            }
            Destroy(skovoroda.gameObject);
            GetColor.razreshitnalivat = false;
            Drawline.ar = false;
            arrow.SetActive(false);
            ing.SetActive(true);
            ruka.Play("rykaing");
            activesirop = false;

            clickarrow = clickarrow + 1;
        }
        
        else if (clickarrow == 2)
        {
            // Second press: clickarrow moves to 3 at once, so a repeat press does nothing. With
            // sound on the scene change waits for hp-34 in NextScene; otherwise it happens now.
            clickarrow = clickarrow + 1;
            Drawline.ar = false;
            arrow.GetComponent<Image>().enabled = false;
            if (GameSettings.IsSoundsEnabled())
            {
                AudioController.ReleaseStreams();
                AudioController.PlaySound("hp-34");
               StartCoroutine(NextScene());
            }
            else
            {
                SceneLoader.Instance.SwitchToScene(SceneLoader.Scenes.Eating);
                // DontDestroyOnLoad keeps the tagged object and the one named New Sprite alive
                // into the Eating scene, and EatingController.blin is set for it.
                DontDestroyOnLoad(GameObject.FindWithTag("DontDestroy"));
                DontDestroyOnLoad(GameObject.Find("New Sprite"));
                EatingController.blin = true;

            }

            dest = true;
            eats = true;
        }
    }

    IEnumerator NextScene()
    {
        // Same hand-off as the sound-off path, but after the length of the hp-34 clip.
        yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-34").length);
        SceneLoader.Instance.SwitchToScene(SceneLoader.Scenes.Eating);
        DontDestroyOnLoad(GameObject.FindWithTag("DontDestroy"));
        DontDestroyOnLoad(GameObject.Find("New Sprite"));
        EatingController.blin = true;


    }
}
