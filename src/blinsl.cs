/*
 * Runs a drag-and-drop round in which the player moves objects from the object named "сковорода"
 * with the left mouse button. Start spawns the first copy of prefabblin, parents the object tagged
 * "blin" under "сковорода", and copies countblin.count into the local counter. Each frame while
 * both static active flags are true, Update lets the player drag the object and drops it on
 * release. DropItem retags and counts it, and the wait coroutine spawns the next copy a second
 * later. The round ends with the next button when the counter reaches zero, or with the lose panel
 * when either flag turns false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class blinsl : MonoBehaviour
{
    public Animator scovoroda;
    public GameObject blin;
    public GameObject prefabblin;
    public GameObject btnnext;
    public GameObject PanelLoseGameObject;
    private Vector3 mousepos;

     private Bounds bounds2;

    public Ray ray;
    public RaycastHit hit;

    private bool draggingItem = false;
    private GameObject draggedObject;

    private Vector2 touchOffset;

    public UnityEngine.UI.Text tblin;
    public UnityEngine.UI.Text LosserText;

    /// <summary>
    /// Items still to drop this round; DropItem decrements it, and at zero the next button appears
    /// and btn moves on.
    /// </summary>
    int startblin;
	// Use this for initialization
	void Start ()
    {
        scovoroda.Play("idle");

        Instantiate(prefabblin);
        // The new copy is found by tag, which relies on the prefab carrying "blin"; dropped copies
        // are retagged so they are not found here.
        GameObject.FindGameObjectWithTag("blin").transform.parent = GameObject.Find("сковорода").transform;
      
    
       
      
        // Static fields keep their values across scene reloads, so both flags are reset here;
        // otherwise a retry after a loss would show the lose panel at once.
        dropblin.active = true;
        StolBlinCollider.active = true;
        btnnext.SetActive(false);
        startblin = countblin.count;
        PanelLoseGameObject.SetActive(false);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Update is called once per frame
    void Update ()
    {

        if (dropblin.active == true && StolBlinCollider.active == true)
        {
            tblin.text = startblin.ToString();
            if (startblin > 0)
            {
                if (HasInput)
                {
                    DragOrPickUp();
                }
                else
                {
                    // The drop fires on the first frame the button is no longer held after a drag.
                    if (draggingItem)
                        DropItem();
                }
            }
        }
        // Checked outside the flag test, so the next button also shows after a win.
        if (startblin == 0)
        { 
            btnnext.SetActive(true);
        }


        // Checked every frame, so the lose panel and its text are refreshed for as long as either
        // flag stays false.
        if (dropblin.active == false || StolBlinCollider.active == false)
        {
            PanelLoseGameObject.SetActive(true);
            LosserText.text = Assets.All_Scripts.Text_Language_local.Inst.Get_Text_StatGame(false);
            btnnext.SetActive(true);
        }
    }

    public void btn()
    {
        // After a loss the same scene reloads for a retry. Otherwise the scene advances only when
        // the counter is zero, and any other press does nothing.
        if (dropblin.active == false || StolBlinCollider.active == false)
        {
            SceneLoader.Instance.SwitchToScene(SceneLoader.Scenes.blinsl, SceneLoader.TransitionMethod.Default, -1f);
        }
        else
        {
            if (startblin == 0)
            { SceneLoader.Instance.SwitchToScene(SceneLoader.Scenes.stolblin, SceneLoader.TransitionMethod.Default, -1f); }
        }
    }
    #region util methods

    Vector2 CurrentTouchPosition
    {
        get
        {
            // ScreenToWorldPoint returns a Vector3; the conversion to Vector2 drops z.
            return Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }
    #endregion

    void DragOrPickUp()
    {

        var inputPosition = CurrentTouchPosition;

        if (draggingItem)
        {
            // The stored offset keeps the grab point under the cursor, so the object does not jump
            // to center on it.
            draggedObject.transform.position = inputPosition + touchOffset;

        }
        else
        {

            RaycastHit2D[] touches = Physics2D.RaycastAll(inputPosition, inputPosition, 0.5f);

            if (touches.Length > 0)
            {

                var hit = touches[0];
                // Only the first hit is checked, and only the object currently tagged "blin" can
                // be picked up.
                if (hit.transform != null && hit.transform.gameObject == GameObject.FindWithTag("blin"))
                {
                    draggingItem = true;
                    draggedObject = hit.transform.gameObject;
                    touchOffset = (Vector2)hit.transform.position - inputPosition;
                    // The collider of "сковорода" is switched off for the drag and switched back
                    // on one second after the drop in wait.
                    GameObject.Find("сковорода").GetComponent<BoxCollider2D>().enabled = false;
                }
                
            }
        }
    }

    bool HasInput
    {
        get
        { return Input.GetMouseButton(0); }
    }

    void DropItem()
    {
        // The coroutine body runs one second later, so it sees the decremented counter; for
        // example, dropping the last item takes 1 to 0 and no new copy spawns.
        StartCoroutine(wait());
        // The new tag keeps FindWithTag("blin") from returning this object again.
        draggedObject.tag = "blinintarelka";
        startblin--;
        draggingItem = false;
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(1);
        GameObject.Find("сковорода").GetComponent<BoxCollider2D>().enabled = true;
        if(startblin > 0)
        {
            Instantiate(prefabblin);
        }
    }
   
}
