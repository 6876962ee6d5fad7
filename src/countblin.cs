using UnityEngine;

/// <summary>
/// Holds the number of pancakes for a round; it is static so it survives scene changes.
/// </summary>
public class countblin : MonoBehaviour
{
    public static int count;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
