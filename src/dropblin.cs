using UnityEngine;

public class dropblin : MonoBehaviour
{
    public GameObject prefabblin;

    public static bool active;
    // Use this for initialization
    void Start ()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
	
	// Update is called once per frame
	void Update ()
    {
       
    }

    /// <summary>
    /// Unity calls this when no camera, including the scene view, renders the object any longer, so
    /// it marks the round as lost.
    /// </summary>
    void OnBecameInvisible()
    {
        active = false;
    }
}
