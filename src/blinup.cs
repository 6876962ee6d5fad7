/*
 * Moves a slider back and forth between its min and max each frame while the static stop flag is
 * false, playing the sound once when motion begins. Each frame it sorts the value into one of
 * three public static zone flags for other scripts to read. Start hides the object named "Slider"
 * and sets stop to true, so the slider stays idle until stop is cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class blinup : MonoBehaviour
{
    public Slider slider;

    bool down = false;
    bool up = false; public static bool norm = false;

    public static bool perebros = false;

    public static bool nedobros = false;
    public static bool stop = false;

    bool playsound;

    public AudioSource auds;
    // Use this for initialization
    void Start()
    {
        down = true;
        GameObject.Find("Slider").SetActive(false);
        stop = true;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        playsound = true;

    }
    // Update is called once per frame
    void Update()
    {
        if (stop == false)
        {
            if(playsound && GameSettings.IsSoundsEnabled())
            {
                auds.Play();
                playsound = false;
            }
            // The direction flips only on exact hits of the ends; down makes the value rise toward
            // maxValue and up makes it fall.
            if (slider.value == slider.minValue)
            {
                up = false;
                down = true;
            }

            if (slider.value == slider.maxValue)
            {
                up = true;
                down = false;
            }

            if (down)
            {
                // The step is 2 units per frame, so it depends on frame rate; on a 0 to 100 range,
                // one sweep takes 50 frames.
                slider.value = Mathf.MoveTowards(slider.value, slider.maxValue, 2f);
            }

            if (up)
            {
                slider.value = Mathf.MoveTowards(slider.value, slider.minValue, 2f);
            }

            // The thresholds are absolute values, not fractions of the range; exactly 15 counts as
            // nedobros and exactly 85 as perebros.
            if (slider.value <= 15)
            {
          
                nedobros = true;
                perebros = false;
                norm = false;
            }

            if (slider.value >= 85)
            {
                perebros = true;
                nedobros = false;
                norm = false;
            }


            if (slider.value > 15 && slider.value < 85)
            {
                perebros = false;
                nedobros = false;
                norm = true;
            }

        }
        else
        {
            // While stopped, the audio is paused every frame.
            auds.Pause();
        }
    }
}
