/*
 * Glazes up to three eclairs one tap at a time: a tap on a "sugar" or "shocolate" tagged object
 * plays that glaze's animation for the current eclair, fades its matching child sprite to white
 * after 1.3 s and moves action on. The static IsGlaze flag, set in Start and cleared by each
 * glaze, must be set true again before another tap is taken. When action reaches 4 with IsGlaze
 * set, Update shows the extra ingredients and hides the two glaze sources.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class EklerDecoration : MonoBehaviour
{
    public GameObject ingridient;

    public Animator sugar, shocolate;
    public List<GameObject> Ekler;
    public static bool IsGlaze;
    public Decoration glaze;

    private int action = 1;

    public enum Decoration
    {
        sugar, shocolate
    }

    private void Start()
    {
        AudioController.PlaySound("hp-95");
        IsGlaze = true;
    }

    private void OnEnable()
    {
        EasyTouch.On_TouchStart += Tap;
    }

    private void OnDisable()
    {
        EasyTouch.On_TouchStart -= Tap;
    }

    private void Tap(Gesture gesture)
    {
        if (gesture.pickedObject == null)
            return;

        //Глазирование сахаром/шоколадом одной части эклера

        if (gesture.pickedObject.tag == "sugar" && action <= 3 && IsGlaze)
        {
            // Both checks need IsGlaze, which the first clears, so one tap applies one glaze;
            // action - 1 indexes Ekler 0 to 2.
            IsGlaze = false;
            sugar.Play("sugar_" + action);
            glaze = Decoration.sugar;
            Ekler[action - 1].gameObject.transform.FindChild("сахар").GetComponent<SpriteRenderer>().DOColor(Color.white, 2).SetDelay(1.3f);
            action++;
        }

        if (gesture.pickedObject.tag == "shocolate" && action <= 3 && IsGlaze)
        {
            IsGlaze = false;
            print("shoco_" + action);
            shocolate.Play("shoco_" + action);
            Ekler[action - 1].gameObject.transform.FindChild("шоколад").GetComponent<SpriteRenderer>().DOColor(Color.white, 2).SetDelay(1.3f);
            glaze = Decoration.shocolate;
            action++;
        }
    }

    private void Update()
    {
        //Включить доп. украшения
        if (action == 4 && IsGlaze)
        {
            ingridient.SetActive(true);
            GameObject.FindGameObjectWithTag("sugar").SetActive(false);
            GameObject.FindGameObjectWithTag("shocolate").SetActive(false);
            action = 5;
        }
    }
}
