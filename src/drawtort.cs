/*
 * Draws a freehand line with a LineRenderer created in Awake. Holding the mouse over the 3D
 * collider named "verh" unlocks drawing. After that, a press on "verh" while the cursor is within
 * 0.7 world units of tort starts a new stroke. Each frame the button stays held, the cursor's
 * world point is appended as a vertex. Leaving that radius ends the stroke. Two helpers compare
 * points and test segment pairs by their bounding boxes.
 */
using System.Collections.Generic;
using UnityEngine;

public class drawtort : MonoBehaviour
{
   
    private LineRenderer line;
    private bool isMousePressed;

    bool ar;

    /// <summary>
    /// Set true by holding the mouse over "verh"; after Awake, nothing in this class sets it false
    /// again.
    /// </summary>
    bool razreshitnalivat;

    public List<Vector3> pointsList;
    private Vector3 mousePos;

    /// <summary>
    /// Accumulates only while a stroke is held and is never reset, so ar turns true after 2 seconds
    /// of total drawing time across all strokes.
    /// </summary>
    private float timeris;

    public Ray ray;
    public RaycastHit hit;

    Vector3 mousepos;
    Vector3 tortpos;

    float dist;

    public GameObject tort;
    //Struct created in order to work with my Line Intersection method
    struct myLine
    {
        public Vector3 StartPoint;
        public Vector3 EndPoint;
    }
    //Using Awake so that the lr is initialized when the scene starts.
    //Awake is always called before any Start functions
    void Awake()
    {
        razreshitnalivat = false;
        //Create line renderer component and set its property
        line = gameObject.AddComponent<LineRenderer>();
        // The shader is looked up by name at runtime, and a new material is built from it.
        line.material = new Material(Shader.Find("Particles/Alpha Blended Premultiply"));
        // Starting at zero vertices means nothing is drawn until the first point is added.
        line.SetVertexCount(0);
        line.SetWidth(0.1f, 0.1f);
        line.SetColors(Color.green, Color.green);
        // World space lets points from ScreenToWorldPoint be used as vertices directly.
        line.useWorldSpace = true;
        

        isMousePressed = false;
        pointsList = new List<Vector3>();

        
        // A high sorting order draws the line above renderers with lower orders.
        line.sortingOrder = 100; 
    }
 

        void Update()
    {
      
        if (Input.GetMouseButton(0))
        {


            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Physics.Raycast hits 3D colliders only.
            if (Physics.Raycast(ray, out hit))
            {

                if (hit.collider.gameObject.name == "verh")
                {
                    Debug.Log("yes");
                    razreshitnalivat = true;
                }

            }
        }
          
       
        // Vector3.Distance counts z. tortpos is pinned to z -10 and the cursor point is taken at
        // depth 0 from the camera, so the z values cancel only when the camera sits at z -10.
        tortpos = new Vector3(tort.transform.position.x, tort.transform.position.y, -10);
        mousepos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        dist = Vector3.Distance(Camera.main.ScreenToWorldPoint(mousepos), tortpos);
        if (razreshitnalivat == true)
        {

          

            line.SetColors(Color.white, Color.white);
            // Outside the radius the stroke stops. Because GetMouseButtonDown is true only on the
            // frame of the press, the player must return and press on "verh" again to draw.
            if (dist >= 0.7)
            {
               
                
                    Debug.Log(1);
                    isMousePressed = false;
                
            }
            else
            {
                if (Input.GetMouseButtonDown(0))
                {

                    ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    if (Physics.Raycast(ray, out hit))
                    {
                        if (hit.collider.gameObject.name == "verh")
                        {
                            isMousePressed = true;
                            // A new stroke discards the previous line's vertices and points.
                            line.SetVertexCount(0);
                            pointsList.Clear();
                            line.SetColors(Color.white, Color.white);
                        }

                    }


                }
                else if (Input.GetMouseButtonUp(0))
                {

                    isMousePressed  = false;


                }
            }


            if (isMousePressed)
            {
                timeris += Time.deltaTime;
                if (timeris >= 2)
                {

                    ar = true;
                }
                     // Flattening z keeps every vertex on one plane.
                     mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        mousePos.z = 0;
                         // Contains uses Vector3 equality, so a cursor that has not moved adds no
                         // duplicate vertex, and the vertex count stays equal to the list count.
                         if (!pointsList.Contains(mousePos))
                          {
                              pointsList.Add(mousePos);
                              line.SetVertexCount(pointsList.Count);
                              line.SetPosition(pointsList.Count - 1, pointsList[pointsList.Count - 1]);
                              line.SetColors(Color.white, Color.white);
                          }
                    

                
             
             
               
            }
        }
      

    }
    bool checkPoints(Vector3 pointA, Vector3 pointB)
    {
        // Exact float comparison on x and y; z is ignored.
        if ((pointA.x == pointB.x) && (pointA.y == pointB.y))
        { return true; }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Returns false when the segments share an endpoint. Otherwise it reports whether their
    /// axis-aligned bounding boxes overlap. For example, (0,0)-(1,1) and (0,1)-(1,0) give true,
    /// while (0,0)-(1,0) and (0,1)-(1,2) give false because the y ranges are apart.
    /// </summary>
    bool isLinesIntersect(myLine L1, myLine L2)
    {
        //Checking for shared vertecies

        if (checkPoints(L1.StartPoint, L2.StartPoint) || checkPoints(L1.StartPoint, L2.EndPoint) || checkPoints(L1.EndPoint, L2.StartPoint)
            || checkPoints(L1.EndPoint, L2.EndPoint))
        {
            return false;
        }
        else
        {
            return Mathf.Max(L1.StartPoint.x, L1.EndPoint.x) >= Mathf.Min(L2.StartPoint.x, L2.EndPoint.x) &&
               Mathf.Max(L2.StartPoint.x, L2.EndPoint.x) >= Mathf.Min(L1.StartPoint.x, L1.EndPoint.x) &&
               Mathf.Max(L1.StartPoint.y, L1.EndPoint.y) >= Mathf.Min(L2.StartPoint.y, L2.EndPoint.y) &&
               Mathf.Max(L2.StartPoint.y, L2.EndPoint.y) >= Mathf.Min(L1.StartPoint.y, L1.EndPoint.y);
        }

    }
}
