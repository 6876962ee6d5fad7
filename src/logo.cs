using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Splash screen: stays awake and opens the menu scene after 3 seconds.
/// </summary>
public class logo : MonoBehaviour
{
    // Start is called before the first frame update

    void Start()
    {
        
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Update is called once per frame
    void Update()
    {
        // A new coroutine is started every frame; each loads the menu when its 3 seconds pass.
        StartCoroutine(wait());
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene("menu");
    }
}
