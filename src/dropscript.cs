/*
 * When a 2D collision involves a "blin"-tagged object, the object returned by the tag search is
 * retagged "blinintarelka".
 */
using UnityEngine;
using UnityEngine.UI;



public class dropscript : MonoBehaviour
{

    public GameObject prefabblin;

    public Bounds bounds2;
   
	// Use this for initialization
	void Start ()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Update is called once per frame
    void Update ()
    {

       
    }
   void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.transform.tag == "blin")
        {
            // Retags whatever FindWithTag returns rather than coll's object.
            GameObject.FindWithTag("blin").tag = "blinintarelka";
                
        }
     
    }
}
