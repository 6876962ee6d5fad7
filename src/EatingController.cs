/*
 * Stages the eating scene. Awake copies the object tagged "DontDestroy" onto the plate, lays out
 * the copy and the object tagged "DontDestroyFull" according to which static dessert flag is set,
 * and parks the hidden original under tort. Start walks peppa across for three seconds, and when
 * that tween ends it sizes and shows the original and plays the eating animation. wait switches to
 * the main scene, clears every flag and destroys the objects. The flags are only read here, so
 * they must be set before this Awake runs, and the first true flag in each chain wins.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class EatingController : MonoBehaviour
{
    public GameObject tort, DontDest, Instans, tortInTarelka, FullDontDest;
    public Animator peppa;
    /// <summary>
    /// Assigned in Awake, so it refers to the instance that woke last.
    /// </summary>
    public static EatingController Instance { set; get; }
    public static bool torts, keks, blin, egs, IsEating, ekler;
    SpriteRenderer[] sp;
    void Awake()
    {
        Instance = this;

        // peppa starts at local (0, -89) with the walk animation, and Start tweens it from here.
        peppa.gameObject.transform.localPosition = new Vector3(0f, -89f, 0f);
        peppa.Play("walk");
        // Precondition: an object with this tag must exist. FindWithTag returns null when none
        // does, and the next line would then fail.
        DontDest = GameObject.FindWithTag("DontDestroy");
        
        DontDest.name = "DontDest";
        Instans = Instantiate(DontDest, new Vector3(-0.2f, 0.25f, 0), new Quaternion());
        
        // The copy is parented to the plate and its local position is zeroed, which replaces the
        // spawn position given above. Only the keks and ekler branches move it again.
        Instans.transform.parent = tortInTarelka.transform;
        // The original stays hidden until the tween in Start completes.
        DontDest.SetActive(false);
        Instans.transform.localPosition = new Vector3(0f, 0f, 0);
        Debug.Log(ekler);
        // The branch order here is torts, keks, ekler, blin, egs, while Start's completion uses
        // torts, keks, blin, egs, ekler. The two orders only differ in effect when more than one
        // flag is true.
        if (torts == true)
        {
            Instans.transform.localScale = new Vector3(1f, 1f, 1f);
            Instans.GetComponent<SpriteRenderer>().sortingOrder = 48;
            DontDest.GetComponent<SpriteRenderer>().sortingOrder = 53;
            FullDontDest = GameObject.FindWithTag("DontDestroyFull");
            // The object named "2" is destroyed at the end of the frame. Every sprite under the
            // full object is raised by 50 sorting steps, so an order of 3 becomes 53.
            Destroy(GameObject.Find("2"));
            FullDontDest.transform.localScale = new Vector3(0.2f, 0.2f);
            FullDontDest.transform.position = new Vector3(-0.65f, -0.437f);
            sp = FullDontDest.GetComponentsInChildren<SpriteRenderer>();
            foreach (SpriteRenderer sprite in sp)
            {
                sprite.sortingOrder += 50;
            }
        }
        else if (keks == true)
        {
            Instans.transform.localScale = new Vector3(0.3492831f, 0.3492831f, 0.3492831f);
            Instans.transform.localPosition = new Vector3(-0.17f, 0.06f);
            GameObject.Find("plate_in").SetActive(false);
            FullDontDest = GameObject.FindWithTag("DontDestroyFull");
            Destroy(GameObject.Find("к 1 (1)"));
            FullDontDest.transform.localScale = new Vector3(0.2904704f, 0.2904704f);
            FullDontDest.transform.position = new Vector3(-0.113f, -0.567f);
            sp = FullDontDest.GetComponentsInChildren<SpriteRenderer>();
            foreach (SpriteRenderer sprite in sp)
            {
                sprite.sortingOrder += 50;
            }
           
        }
        else if (ekler == true)
        {
            Instans.transform.localScale = new Vector3(0.5f, 0.5f, 0.4549635f);
            Instans.transform.localPosition = new Vector3(-1.302f, -0.264f);
            Instans.transform.Rotate(new Vector3(0f,0f, 22.12f));
            GameObject.Find("plate_in").SetActive(false);
            FullDontDest = GameObject.FindWithTag("DontDestroyFull");
            FullDontDest.transform.localScale = new Vector3(0.05f, 0.05f, 0.4549635f);
            FullDontDest.transform.position = new Vector3(-0.438f, -0.586f);
            // For ekler, the sprites of both the copy and the full object are raised by 50.
            sp = Instans.GetComponentsInChildren<SpriteRenderer>();
            foreach (SpriteRenderer sprite in sp)
            {
                sprite.sortingOrder += 50;
            }
            sp = FullDontDest.GetComponentsInChildren<SpriteRenderer>();
            foreach (SpriteRenderer sprite in sp)
            {
                sprite.sortingOrder += 50;
            }
        }
        else if (blin == true)
        {
            Instans.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else if (egs == true)
        {
            Instans.transform.localScale = new Vector3(3f, 3f, 3f);
            Instans.transform.Rotate(new Vector3(0, 0, 70));
            sp = Instans.GetComponentsInChildren<SpriteRenderer>();
            foreach(SpriteRenderer sprite in sp)
            {
                // For egs, the copy's sprites all get the fixed order 47 instead of a raise.
                sprite.sortingOrder = 47;
            }
        }
        // The hidden original moves under tort here and keeps that parent until wait destroys it.
        DontDest.transform.parent = tort.transform;
    }

    void Start()
    {
        if (blin == true)
        {
            // For blin, the three named children of the copy drop to sorting order 46.
            Instans.transform.FindChild("блин21").GetComponent<SpriteRenderer>().sortingOrder = 46;
            Instans.transform.FindChild("блин22").GetComponent<SpriteRenderer>().sortingOrder = 46;
            Instans.transform.FindChild("блин1").GetComponent<SpriteRenderer>().sortingOrder = 46;
            
        }
        if (egs == true)
        {
            
            sp = DontDest.GetComponentsInChildren<SpriteRenderer>();
            foreach (SpriteRenderer sprite in sp)
            {
                sprite.sortingOrder = 100;
            }

        }

        // peppa tweens to local (241.2, -68.1) over 3 seconds, and the callback runs once at the
        // end.
        peppa.gameObject.transform.DOLocalMove(new Vector3(241.2f, -68.1f), 3.0f).OnComplete(delegate {

            // This is a zero-duration tween, so peppa lands at (241.9, -40.5) at once.
            peppa.gameObject.transform.DOLocalMove(new Vector3(241.9f, -40.5f), 0);
            if (torts == true)
            {

                DontDest.transform.localScale = new Vector3(1f, 1f, 1f);

            }
            else if (keks == true)
            {
                DontDest.transform.localScale = new Vector3(0.3492831f, 0.3492831f, 0.3492831f);
                FullDontDest = GameObject.FindWithTag("DontDestroyFull");
                Destroy(GameObject.Find("к 1 (1)"));
                Debug.Log(FullDontDest);
                // For keks, "к 1 (1)" is destroyed again and the full object's sprites are
                // collected, but their orders are left as they are.
                sp = FullDontDest.GetComponentsInChildren<SpriteRenderer>();
            }
            else if (blin == true)
            {

                DontDest.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else if (egs == true)
            {
                DontDest.transform.localScale = new Vector3(3f, 3f, 3f);
                DontDest.GetComponent<SpriteRenderer>().sortingOrder = 46;


            }
            else if (ekler == true)
            {
                DontDest.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            }

            // Rotation and local position are reset before showing, so the original sits at tort's
            // origin with the scale chosen above.
            DontDest.transform.localRotation = Quaternion.identity;
            DontDest.transform.localPosition = new Vector3(0f, 0f, 0);
            DontDest.SetActive(true);
            peppa.Play("eating_cake");
        });
    }


    void Update()
    {

    }

    /// <summary>
    /// Removes only the plate copy; the original and the full object remain.
    /// </summary>
    public void DestroyCake()
    {
        

        Destroy(Instans);
    }
    public IEnumerator wait()
    {
        // Must be run with StartCoroutine, and the zero-second wait still suspends it once before
        // it continues.
        yield return new WaitForSeconds(0f);
        
        
            // The scene switch is requested first. All five flags are then cleared so that the
            // next visit starts with none set, and the original, the full object and the copy are
            // destroyed.
            SceneLoader.Instance.SwitchToScene(SceneLoader.Scenes.main, SceneLoader.TransitionMethod.Default);
            keks = false;
            torts = false;
            blin = false;
            egs = false;
            ekler = false;
            Destroy(DontDest);
            Destroy(FullDontDest);
            Destroy(Instans);
            // This class only ever sets IsEating to true.
            IsEating = true;
       
   


}
    /// <summary>
    /// Repeats the completion steps of Start's tween without the walk: peppa jumps to its end spot
    /// and the original is sized, reset and shown.
    /// </summary>
    void gn()
    {

        peppa.gameObject.transform.DOLocalMove(new Vector3(241.9f, -40.5f), 0);
        if (torts == true)
        {

            DontDest.transform.localScale = new Vector3(1f, 1f, 1f);

        }
        else if (keks == true)
        {
            DontDest.transform.localScale = new Vector3(0.3492831f, 0.3492831f, 0.3492831f);
            FullDontDest = GameObject.FindWithTag("DontDestroyFull");
            Destroy(GameObject.Find("к 1 (1)"));
            Debug.Log(FullDontDest);
            sp = FullDontDest.GetComponentsInChildren<SpriteRenderer>();
        }
        else if (blin == true)
        {

            DontDest.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else if (egs == true)
        {
            DontDest.transform.localScale = new Vector3(3f, 3f, 3f);
            DontDest.GetComponent<SpriteRenderer>().sortingOrder = 46;


        }
        else if (ekler == true)
        {
            DontDest.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        }

        DontDest.transform.localRotation = Quaternion.identity;
        DontDest.transform.localPosition = new Vector3(0f, 0f, 0);
        DontDest.SetActive(true);
        peppa.Play("eating_cake");

    }
}
