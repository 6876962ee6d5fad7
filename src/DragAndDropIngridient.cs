/*
 * Lets the left mouse button drag a clicked 2D object and, on release, parents it to a scene
 * object when its renderer bounds overlap another named object's, otherwise returning it to its
 * start. Update polls the button each frame, with DragOrPickUp handling the held button and
 * DropItem handling release. After the third drop a static flag on Drawline is set.
 */
using UnityEngine;

public class DragAndDropIngridient : MonoBehaviour {

    //перетаскиание объектов
    bool draggingItem = false;
    GameObject draggedObject;
    Vector2 touchOffset;
    Vector2 startpos;
    Vector2 startscale;
    int perenos = 0;
    public GameObject tarelka;

    private Bounds bounds1, bounds2, bounds3, bounds4;

    private float dist;

    void Start()
    {
        // Clears the shared static flag so a value left set doesn't destroy this object on its
        // first Update.
        stolblin.dest = false;
    }
    void Update() {
        Debug.Log(dist);
        if (HasInput)
        {
            DragOrPickUp();
        }
        else
        {
            if (draggingItem == true)
            {
                DropItem();
            }
        }
        if (stolblin.dest == true)
        {
            Destroy(gameObject);
        }
    }
    Vector2 CurrentTouchPosition
    {
        get
        {
            return Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }
    void DragOrPickUp()
    {
        var inputPosition = CurrentTouchPosition;

        if (draggingItem)
        {
            draggedObject.transform.position = inputPosition + touchOffset;
        }
        else
        {
            // A zero direction makes this a point query at the cursor, and only the first hit is
            // used, whatever object it belongs to.
            RaycastHit2D[] touches = Physics2D.RaycastAll(inputPosition, Vector2.zero, 0.5f);
            if (touches.Length > 0)
            {
                var hit = touches[0];
                if (hit.transform != null)
                {
                    draggingItem = true;
                    draggedObject = hit.transform.gameObject;
                    startpos = draggedObject.transform.position;
                    
                    Debug.Log(hit.transform.lossyScale);
                    // Keeps the grab point under the cursor, e.g. an object at (2,1) clicked at
                    // (1.5,1) gives offset (0.5,0).
                    touchOffset = (Vector2)hit.transform.position - inputPosition;
                }
            }
        }
    
    }
    bool HasInput
    {
        get
        {
            return Input.GetMouseButton(0);
        }
    }
    void DropItem()
    {
        bounds4 = GameObject.Find("блин1").GetComponent<Renderer>().bounds;

        tarelka = GameObject.Find("тарелка");
      

        bounds1 = draggedObject.GetComponent<Renderer>().bounds;
      
        if (bounds1.Intersects(bounds4))
        {
            // Removing the collider and this script stops the placed item from being raycast or
            // dragged again.
            Destroy(draggedObject.GetComponent<BoxCollider2D>());
            Destroy(draggedObject.GetComponent<DragAndDropIngridient>());

            AudioController.PlaySound("decor");

      

            draggedObject.transform.parent = GameObject.Find("блин22").transform;
        }
        else
        {
            draggedObject.transform.position = startpos;
        }

        // Counts every drop, whether placed or sent back.
        perenos += 1;

        // Fires only on exactly the third drop.
        if (perenos == 3)
        {
            Drawline.ar = true;         
        }

        draggingItem = false;
    }
}
