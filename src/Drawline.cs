/*
 * Lets the player draw a stroke in the chosen syrup color over the object named "блин2", and
 * records the cursor path in a LineRenderer. Awake builds the renderer. Update draws only once
 * GetColor.razreshitnalivat is true, and takes the color from the static colorsirop that GetColor
 * writes. A stroke starts on a click whose ray hits "блин2". It grows while the button is held and
 * the cursor stays within 0.6 units of that object, and it ends on release or when the cursor
 * leaves that range.
 */
using UnityEngine;
using System.Collections.Generic;

public class Drawline : MonoBehaviour
{
    private LineRenderer line;
    private bool isMousePressed;
    public List<Vector3> pointsList;
    private Vector3 mousePos;
    public GameObject tar;
    public GameObject blin2;
    public Ray ray;
    public RaycastHit hit;
    /// <summary>
    /// Shared flag. Start sets it false, and it becomes true once the time spent drawing adds up to
    /// 2 seconds. Nothing in this class clears it again.
    /// </summary>
    public static bool ar;
    private float timeris;
    private float timedraw;
    /// <summary>
    /// Stroke color, written by GetColor when a syrup is picked and applied to the line on every
    /// drawing frame.
    /// </summary>
    public static Color32 colorsirop;
    private float dist;
    Vector3 mousepos;
    Vector3 blinpos;
    // Структура линии, используется для проверки рисуемой линии на наличие пересечений
    struct myLine
    {
        public Vector3 StartPoint;
        public Vector3 EndPoint;
    };

    // Создаем линию
    void Awake()
    {

        // The line gets a material whose shader is found by name, a width of 0.1 at both ends, and
        // world-space points. Its sortingOrder of 50 draws it above sprites with lower orders.
        line = gameObject.AddComponent<LineRenderer>();
        line.material = new Material(Shader.Find("Particles/Alpha Blended Premultiply"));
        line.SetVertexCount(0);
 
        line.SetWidth(0.1f, 0.1f);
        line.useWorldSpace = true;
        isMousePressed = false;
        pointsList = new List<Vector3>();
        line.sortingOrder=50;
    }
    void Start()
    {
        ar = false;


    }
    // Вывод линии
    void Update()
    {
        // blin2's x and y, placed at z -10, are compared with the mouse converted to world space
        // at depth 0. This distance decides whether drawing may go on.
        blinpos = new Vector3(blin2.transform.position.x, blin2.transform.position.y, -10);
        mousepos = new Vector3(Input.mousePosition.x,Input.mousePosition.y,0);
        dist = Vector3.Distance(Camera.main.ScreenToWorldPoint(mousepos), blinpos);
        timedraw += Time.deltaTime;

      
        if (GetColor.razreshitnalivat == true)
        {
            line.SetColors(colorsirop, colorsirop);
            // At 0.6 or more the stroke is cut. In that case press and release are not checked
            // this frame.
            if (dist >= 0.6)
            {
                isMousePressed = false;
                
            }
            else if (Input.GetMouseButtonDown(0))
            {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider.gameObject.name == "блин2")
                    {
                        isMousePressed = true;
                        // Each new press starts a new stroke: the line and its points are cleared.
                        line.SetVertexCount(0);
                        pointsList.Clear();
                        
                        line.SetColors(colorsirop, colorsirop);

                    }
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {

                isMousePressed = false;

            }
          


            if (isMousePressed)
            {

                // timeris is not reset when a new stroke starts, so the 2-second threshold counts
                // all strokes together.
                timeris += Time.deltaTime;
                if (timeris>=2)
                {
                    ar = true;
                }
                mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                mousePos.z = 0;
                // z is flattened to 0, and a point equal to one already stored is skipped, so
                // holding the cursor still adds no vertices. Each new point grows the vertex count
                // by one, and only the last position is written.
                if (!pointsList.Contains(mousePos))
                {
                    pointsList.Add(mousePos);
                    line.SetVertexCount(pointsList.Count);
                    line.SetPosition(pointsList.Count - 1, pointsList[pointsList.Count - 1]);
                    line.SetColors(colorsirop, colorsirop);
                }
            }
        }
    }

    // Метод проверяет рисуемую линию на наличие пересечений, возвращает True если нашлось пересечение
   

    bool isLineCollide()
    {
        // сразу проверяем, если меньше 2 точек, то вернем ложь
        if (pointsList.Count < 2)
            return false;

        // если есть больше двух точек, преобразуем линии
        int linesCount = pointsList.Count - 1;
        myLine[] oldLines = new myLine[linesCount];
        // One segment is built per pair of neighbouring points, so 4 points give 3 segments. With
        // a single segment the array stays unfilled, but the loop below then runs zero times.
        if (linesCount > 1)
        {
            for (int i = 0; i < linesCount; i++)
            {
                oldLines[i].StartPoint = pointsList[i];
                oldLines[i].EndPoint = pointsList[i + 1];
            }
        }
        // берем первые n-2 (без последней) и сравниваем с самой крайней
        for (int i = 0; i < linesCount - 1; i++)
        {
            myLine newLine;
            newLine.StartPoint = pointsList[pointsList.Count - 2];
            newLine.EndPoint = pointsList[pointsList.Count - 1];
            // Every earlier segment is tested against the last one. For example, with 3 segments,
            // segments 0 and 1 are each tested against segment 2. Segment 1 shares an endpoint
            // with segment 2, so it never counts as a hit.
            if (isLinesIntersect(oldLines[i], newLine))
                return true;
        }

        return false;
    }

    // Эти линии могут идти с одного направления, поэтому эта проверка нужна, чтобы не принять их за пересекающиеся
    bool checkPoints(Vector3 pointA, Vector3 pointB)
    {
        // Only x and y are compared; z is ignored.
        if (pointA.x == pointB.x && pointA.y == pointB.y)
            return true;
        return false;
    }

    // Принимает две линии, возвращает True если они пересекаются
    bool isLinesIntersect(myLine L1, myLine L2)
    {
        // Segments sharing any endpoint count as not crossing, which keeps neighbouring segments
        // of one stroke from matching.
        if (checkPoints(L1.StartPoint, L2.StartPoint) || checkPoints(L1.StartPoint, L2.EndPoint) ||
            checkPoints(L1.EndPoint, L2.StartPoint) || checkPoints(L1.EndPoint, L2.EndPoint))
            return false;

        // Otherwise the result is true when both the x ranges and the y ranges of the two segments
        // overlap. For example, (0,0)-(2,2) and (1,0)-(3,1) have x ranges 0–2 and 1–3 and y ranges
        // 0–2 and 0–1, so the result is true.
        return Mathf.Max(L1.StartPoint.x, L1.EndPoint.x) >= Mathf.Min(L2.StartPoint.x, L2.EndPoint.x) &&
            Mathf.Max(L2.StartPoint.x, L2.EndPoint.x) >= Mathf.Min(L1.StartPoint.x, L1.EndPoint.x) &&
            Mathf.Max(L1.StartPoint.y, L1.EndPoint.y) >= Mathf.Min(L2.StartPoint.y, L2.EndPoint.y) &&
            Mathf.Max(L2.StartPoint.y, L2.EndPoint.y) >= Mathf.Min(L1.StartPoint.y, L1.EndPoint.y);
    }
}
