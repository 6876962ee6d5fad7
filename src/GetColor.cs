/*
 * Lets the player pick one syrup by clicking it. The pick sets the color Drawline paints with and
 * opens drawing through the static razreshitnalivat. Only the first click that hits one of the six
 * named objects counts, since selectcolor then stays false and the choice cannot change. Start
 * also keeps the screen from sleeping.
 */
using UnityEngine;

public class GetColor : MonoBehaviour {
    public Ray ray;
    public RaycastHit hit;
    private bool selectcolor;
    /// <summary>
    /// Read by Drawline every frame. It is false from Start until a syrup is picked, and this class
    /// never sets it back to false.
    /// </summary>
    public static bool razreshitnalivat;
	// Use this for initialization
	void Start () {
       
        razreshitnalivat = false;
        selectcolor = true;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
	
	// Update is called once per frame
	void Update () {
        // A click that hits no collider, or a collider with another name, leaves selection open
        // for the next click.
        if ((selectcolor == true) && (Input.GetMouseButtonDown(0)))
        {

            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                
                if (hit.collider.gameObject.name == "сгущеное молоко")
                {
                    razreshitnalivat = true;
                    // Each branch writes an opaque RGBA color (alpha 255) before closing
                    // selection. The checks are separate ifs, but a collider has only one name, so
                    // at most one branch matches.
                    Drawline.colorsirop = new Color32(255, 239, 213, 255);
                        Debug.Log(Drawline.colorsirop);
                    selectcolor = false;
                }
                if (hit.collider.gameObject.name == "кленовый сироп")
                {
                    razreshitnalivat = true;
                    Drawline.colorsirop = new Color32(255, 140, 0, 255);
                    Debug.Log(Drawline.colorsirop);
                    selectcolor = false;
                }
                if (hit.collider.gameObject.name == "мед")
                {
                    razreshitnalivat = true;
                    Drawline.colorsirop = new Color32(255, 215, 0, 255);
                    Debug.Log(Drawline.colorsirop);
                    selectcolor = false;
                }
                if (hit.collider.gameObject.name == "ваниль")
                {
                    razreshitnalivat = true;
                    Drawline.colorsirop = new Color32(255, 248, 220, 255);
                    selectcolor = false;
                    Debug.Log(Drawline.colorsirop);
                }
                if (hit.collider.gameObject.name == "ягодный сироп")
                {
                    razreshitnalivat = true;
                    Drawline.colorsirop = new Color32(255, 0, 255, 255);
                    selectcolor = false;
                    Debug.Log(Drawline.colorsirop);
                }
                if (hit.collider.gameObject.name == "шоколадный сироп")
                {
                    razreshitnalivat = true;
                        Drawline.colorsirop = new Color32(210, 105, 30, 255);
                    selectcolor = false;
                    Debug.Log(Drawline.colorsirop);
                }


            }
        }


            }
}
