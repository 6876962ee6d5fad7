/*
 * Runs an eclair-making scene as a step machine: the static action counter names the current step,
 * and each tap, swipe or per-frame check acts only when action holds its own value, then moves it
 * on. Tap handles most steps by matching the picked object's name or tag, while Boiling, Timers
 * and TimerReset advance the step from tween callbacks. Camera moves go through CamSize. Several
 * looping effects (bubbles, switch highlight, Enter blink, countdown) keep running by rescheduling
 * themselves through DOTween delayed calls until a flag or step value stops them.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public partial class Ekler : MonoBehaviour
{
    public Animator JugAnimator, WaterAnimator, SaltAnimator, PanAnimator, FlourAnimator, ButterAnimator, ProteinMixAnimator,
        SyringeAnimator, OvenDoorAnimator, OvenTrayAnimator;
    public GameObject MasloGameObjectб;
    public GameObject Smoke;
    public GameObject LinePart;
    public GameObject BubbleGameObject, FireGameObject, SpoonGameObject, Knife, SwitchGameObject,
        BubllesGameObject, WaterPan, InstBubble, Plus, Minus, Enter, TimerInOven, Pena, Pena1, Pena2;
    /// <summary>
    /// action is the step counter read by every handler; EnterCollider is compared with 3 in
    /// ColliderInPan. Both are static, so they keep their values across scene loads and are reset
    /// in Awake.
    /// </summary>
    public static int action, EnterCollider;
    public static bool IsEgsEnabled = true;

    /// <summary>
    /// Seconds of stirring gathered at step 21; once past 10 that step ends.
    /// </summary>
    public float Timer;
    private Vector3 pressmouse;
    private byte colorsg = 255;
    /// <summary>
    /// IsKnifeSize, IsSwipeSpoonColor and IsTimer each let their effect run once; IsSwitch keeps
    /// the switch highlight looping; IsBlink guards the Enter blink.
    /// </summary>
    private bool IsWater, IsPressed, IsSlicer, IsKnifeSize, IsSwitch, IsSwipeSpoonColor, IsTimer, IsCamSize, IsFirstJug, IsBlink;
    /// <summary>
    /// loops is how many bubbles each InstatiateBubles round spawns; minutes is the oven time shown
    /// in Minutes.
    /// </summary>
    private int countbubles, loops, minutes;
    private GameObject Egs;
    
    public List<GameObject> ProteinList;
    public List<GameObject> OvenEkler, DoughEkler;
    public TextMesh Minutes, Secund, Dot;
    public int numberStartSound;

    public static Ekler Instance { get; set; }

    /// <summary>
    /// Awake runs before any Start, so the statics left over from an earlier load are put back to
    /// the first step here.
    /// </summary>
    private void Awake()
    {
        action = 1;
        EnterCollider = 0;
        IsEgsEnabled = true;
        Instance = this;
    }

    private void Start()
    {
        // loops = 2 gives two bubbles per spawn round; the flags set true here arm the one-shot
        // effects.
        loops = 2; action = 1; IsSlicer = false; IsKnifeSize = true; IsSwitch = true; IsSwipeSpoonColor = true;
        IsTimer = true; IsCamSize = true;

        float delay = 1.5f;

        // After 1.5 s the camera zooms to size 1.7 and slides to x = -4.164 over one second.
        DOVirtual.DelayedCall(delay, delegate
        {
            Camera.main.DOOrthoSize(1.7f, 1);
            Camera.main.transform.DOMoveX(-4.164f, 1, false);
        });

        // Integer Random.Range excludes its upper bound, so one of hp-74 to hp-77 plays; after
        // that clip's length plus one second the streams are released and hp-78 follows.
        numberStartSound = Random.Range(74, 78);
        AudioController.PlaySound("hp-" + numberStartSound);

        float duration = LanguageAudio.GetSoundByName("hp-" + numberStartSound).length + 1;
        DOVirtual.DelayedCall(duration, delegate
        {
            AudioController.ReleaseStreams();
            AudioController.PlaySound("hp-78");
        });
    }

    private void OnEnable()
    {
        // Subscribing here and removing in OnDisable keeps the static EasyTouch events from
        // calling this component while it is inactive or destroyed.
        EasyTouch.On_TouchStart += Tap;
        EasyTouch.On_Swipe += Swipe;
    }

    private void OnDisable()
    {
        EasyTouch.On_TouchStart -= Tap;
        EasyTouch.On_Swipe -= Swipe;
    }

    private void Update()
    {
        // ColliderInPan and Slicer do nothing until EnterCollider reaches 3 or IsSlicer is set, so
        // calling them every frame is harmless in other steps.
        ColliderInPan();
        Action();
        Slicer();
        MouseDownDEtection();
        print(action);
    }

    #region EasyTouch

    private void Tap(Gesture gesture)
    {
        // Taps on UI or on empty space are ignored; each block below pairs one object name or tag
        // with the step it belongs to.
        if (gesture.IsOverUIElement() || gesture.pickedObject == null)
            return;

        //Кувшин
        if (gesture.pickedObject.name == "кувшин" && action == 1)
        {
            // Disabling the jug's collider lets it start only once, and IsFirstJug then silences
            // the hint played when the water is tapped first.
            gesture.pickedObject.GetComponent<BoxCollider2D>().enabled = false;
            JugAnimator.Play("water");
            IsFirstJug = true;
        }

        if (gesture.pickedObject.name == "water" && action == 1 && !IsFirstJug)
        {
            Debug.Log("First Jug");
            AudioController.ReleaseStreams();
            AudioController.PlaySound("hp-79");
        }

        /////Добавление воды в тесто
        if (gesture.pickedObject.name == "water" && action == 4)
        {
            WaterAnimator.Play("waterEkler");
        }

        ////Резка масла
        if (gesture.pickedObject.name == "масло" || gesture.pickedObject.name == "maslo")
        {
            // Step 7 zooms with no reset and no initial delay, reaching size 0.84 at (-2.895,
            // 0.731) after CamSize's fixed one-second wait; the knife is doubled here and halved
            // in ColliderInPan.
            if (action == 7)
            {
                CamSize(0, 0.84f, -2.895f, 1f, false, 0.731f);
                ButterAnimator.Play("botter");
                Knife.transform.DOScale(Knife.transform.localScale * 2, 1);
                lookat.IsKnife = true;
                IsSlicer = true;
                action = 8;
            }
        }

        /////Соль в кастрюлю
        if (gesture.pickedObject.name == "солонка" && action == 9)
        {
            SaltAnimator.Play("salt");
            action = 10;
        }

        //Выключатель
        if (gesture.pickedObject.name == "выключатель" && action == 12)
        {
            // Turns the switch to 45°, shows fire, bubbles and smoke, and clears IsSwitch to end
            // the switch highlight loop; Boiling later moves the step from 13 to 14.
            SwitchGameObject.transform.DOLocalRotate(new Vector3(0, 0, 45), 2, RotateMode.Fast);
            FireGameObject.SetActive(true);
            BubbleGameObject.SetActive(true);
            Smoke.SetActive(true);
            IsSwitch = false;
            Boiling();
            // The outer delay counts from the tap using hp-81's length; the inner one counts from
            // the start of hp-82, so hp-83 follows it after a one-second gap.
            DOVirtual.DelayedCall(LanguageAudio.GetSoundByName("hp-81").length + 1, delegate
            {
                AudioController.PlaySound("hp-82");
                DOVirtual.DelayedCall(LanguageAudio.GetSoundByName("hp-82").length + 1, delegate
                {
                    AudioController.PlaySound("hp-83");
                });
            });

            action = 13;
        }

        //Лопать пузыри
        if (gesture.pickedObject.tag == "bubble")
        {
            // Bubbles can be popped at any step. The local copy keeps this bubble for the delayed
            // Destroy (0.2 s shrink plus 1 s) even if another tap overwrites InstBubble meanwhile.
            GameObject bubble = InstBubble = gesture.pickedObject;
            gesture.pickedObject.transform.DOScale(0, 0.2f).OnComplete(delegate
            {
                DOVirtual.DelayedCall(1, delegate
                {
                    Destroy(bubble);
                });
            });

            InstBubble.gameObject.transform.FindChild("Particle System").gameObject.SetActive(true);
        }

        //Мука
        if (gesture.pickedObject.name == "muka" && action == 14)
        {
            // Flour can be tapped once at step 14, since its collider is switched off.
            gesture.pickedObject.GetComponent<BoxCollider2D>().enabled = false;
            FlourAnimator.Play("flour");
            action = 15;
        }

        //Выключить плиту
        if (gesture.pickedObject.name == "выключатель" && action == 23)
        {
            // Turns the switch back to 0° and puts the fire out; the bubble loop in
            // InstatiateBubles keeps respawning until action goes past 24.
            SwitchGameObject.transform.DOLocalRotate(new Vector3(0, 0, 0), 2, RotateMode.Fast);
            FireGameObject.SetActive(false);
            IsSwitch = false;
            action = 24;
        }

        //Взбивание яиц в тесте
        if (gesture.pickedObject.tag == "egs" && action >= 25 && action < 30 && IsEgsEnabled)
        {
            // Steps 25 to 29 take one egg per tap: the egg's collider is disabled, it plays the
            // animator state named after the object, and this handler stays closed until
            // IsEgsEnabled is set true again.
            Egs = gesture.pickedObject; Egs.GetComponent<CircleCollider2D>().enabled = false;
            Egs.GetComponent<Animator>().Play(Egs.name); action++; IsEgsEnabled = false;
        }

        //Шприц на плите
        if (gesture.pickedObject.name == "шприц" && action == 33)
        {
            action = 34;
            SyringeAnimator.Play("syringe");
        }

        //Выкладывание эклеров из шприца
        if (gesture.pickedObject.name == "протвень" && action == 36)
        {
            OvenTrayAnimator.Play("OvenTray");
            action = 37;
        }

        //Настройка таймера 
        if (gesture.pickedObject.name == "plus" && action == 40)
        {
            // At step 40 plus and minus change the time in steps of 5, and Start is accepted only
            // at exactly 25 minutes.
            PlusTimer();
        }

        if (gesture.pickedObject.name == "minus" && action == 40)
        {
            MinusTimer();
        }

        //Старт таймера
        if (gesture.pickedObject.name == "start" && action == 40 && minutes == 25)
        {
            Debug.Log("start");
            // The timer shrinks and moves to the oven; TimerReset then counts down to 0, which
            // sets step 42.
            TimerInOven.transform.DOLocalMove(new Vector3(0.9453642f, 1.206558f), 1, false);
            TimerInOven.transform.DOScale(new Vector3(0.1242836f, 0.1242836f), 1);
            TimerReset();
            AudioController.ReleaseStreams();
            AudioController.PlaySound("hp-49");
            action = 41;
        }

        if (gesture.pickedObject.name == "протвень" && action == 43)
        {
            OvenTrayAnimator.Play("OvenTabble");
            action = 44;
        }

        if (gesture.pickedObject.name == "шприц" && action == 46)
        {
            CamSize(0, 1.76f, -8.06f, 1, false);
            SyringeAnimator.Play("cream");
            action = 47;
        }
    }


    /// <summary>
    /// Wraps 60 + 5 = 65 to 0 shown as "00"; 5, 10 and 15 get the labels "05", " 10" and " 15",
    /// other values plain ToString; TimerOven then recolours for the new value.
    /// </summary>
    private void PlusTimer()
    {
        Debug.Log("Sssssssssss");
        minutes += 5;

        if (minutes == 65)
        {
            minutes = 0;
            Minutes.text = "00";
        }
        else
        {
            Minutes.text = minutes.ToString();
        }

        if (minutes == 5)
        {
            Minutes.text = "05";
        }

        if (minutes == 10)
        {
            Minutes.text = " 10";
        }

        if (minutes == 15)
        {
            Minutes.text = " 15";
        }

        TimerOven();
    }

    /// <summary>
    /// Wraps 0 - 5 = -5 to 60 and uses the same labels as PlusTimer, with 0 shown as "00".
    /// </summary>
    private void MinusTimer()
    {
        minutes -= 5;

        Debug.Log("Sssssssssss");

        if (minutes == -5)
        {
            minutes = 60;
            Minutes.text = "60";
        }
        else
        {
            Minutes.text = minutes.ToString();
        }

        if (minutes == 0)
        {
            Minutes.text = "00";
        }

        if (minutes == 5)
        {
            Minutes.text = "05";
        }

        if (minutes == 10)
        {
            Minutes.text = " 10";
        }

        if (minutes == 15)
        {
            Minutes.text = " 15";
        }

        TimerOven();
    }

    /// <summary>
    /// At 25 this reschedules itself every 0.3 s to blink Enter; the loop stops only when minutes
    /// leaves 25. IsBlink keeps it to one loop when a press lands on 25 while a blink is pending.
    /// </summary>
    private void TimerOven()
    {
        // At 25 the digits turn green and Enter blinks; any other value turns them red and hides
        // Enter, which is also how a pending blink tick ends the loop.
        if (minutes == 25)
        {
            Minutes.color = new Color32(0, 255, 0, 255);
            Secund.color = new Color32(0, 255, 0, 255);
            Dot.color = new Color32(0, 255, 0, 255);
            if (IsBlink)
                return;
            IsBlink = true;
            DOVirtual.DelayedCall(0.3f, delegate
            {
                IsBlink = false;
                if (Enter.GetComponent<SpriteRenderer>().enabled)
                {
                    Enter.GetComponent<SpriteRenderer>().enabled = false;
                }
                else
                {
                    Enter.GetComponent<SpriteRenderer>().enabled = true;
                }
                TimerOven();
            });
        }
        else
        {
            Minutes.color = new Color32(255, 0, 0, 255);
            Secund.color = new Color32(255, 0, 0, 255);
            Dot.color = new Color32(255, 0, 0, 255);
            Enter.GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Stirring at step 21 runs only while Timer stays at or under 10; each swipe callback that
    /// moves the spoon advances the clock once through Timers().
    /// </summary>
    private void Swipe(Gesture gesture)
    {
        if (action == 21)
        {
            if (Timer <= 10)
            {
                // A zero angle pauses the spoon animator at its current frame; speed 1 resumes it,
                // and each moving swipe also calls SwitchColor.
                if (gesture.GetSwipeOrDragAngle() != 0)
                {
                    SpoonGameObject.GetComponent<Animator>().Play("sppon");
                    Timers();
                    SpoonGameObject.GetComponent<Animator>().speed = 1;
                    SwitchColor();
                }
                else if (gesture.swipe == EasyTouch.SwipeDirection.None || gesture.GetSwipeOrDragAngle() == 0)
                { SpoonGameObject.GetComponent<Animator>().speed = 0; }
            }
            else
            { SpoonGameObject.GetComponent<Animator>().speed = 0; }
        }

        // At steps 29 and 30 the spoon and the protein mix animate together only while the swipe
        // moves, and pause together otherwise.
        if (action == 30 || action == 29)
        {
            if (gesture.GetSwipeOrDragAngle() != 0)
            {
                SpoonGameObject.GetComponent<Animator>().Play("sppon");
                SpoonGameObject.GetComponent<Animator>().speed = 1;
                ProteinMixAnimator.Play("protein_mix");
                ProteinMixAnimator.speed = 1;
            }
            else if (gesture.swipe == EasyTouch.SwipeDirection.None || gesture.GetSwipeOrDragAngle() == 0)
            { SpoonGameObject.GetComponent<Animator>().speed = 0; ProteinMixAnimator.speed = 0; }
        }
    }

    #endregion

    /// <summary>
    /// Adds one frame's deltaTime per call, so Timer counts only frames with a moving swipe; at 60
    /// fps about 600 such callbacks pass 10. IsTimer makes the switch to step 22, hp-85 and the
    /// spoon reset happen once.
    /// </summary>
    private float Timers()
    {
        if (action == 21)
        {
            Timer += Time.deltaTime;
            if (Timer > 10 && IsTimer)
            {
                action = 22;
                AudioController.ReleaseStreams();
                AudioController.PlaySound("hp-85");
                Debug.Log(22222222222);
                SpoonGameObject.GetComponent<Animator>().speed = 0;
                SpoonGameObject.GetComponent<Animator>().Play("idle");
                IsTimer = false;
            }
        }
        return Timer;
    }

    /// <summary>
    /// On the release frame both stirring animators pause, so lifting the finger stops the spoon
    /// without waiting for a zero-angle swipe.
    /// </summary>
    private void MouseDownDEtection()
    {
        if (Input.GetMouseButtonUp(0))
        {
            if (!Input.GetMouseButton(0))
            {
                SpoonGameObject.GetComponent<Animator>().speed = 0;
                ProteinMixAnimator.speed = 0;
            }
        }
    }

    /// <summary>
    /// Tints the pan water over 3 s, then starts the bubble loop and sets step 14, which opens the
    /// flour tap.
    /// </summary>
    private void Boiling()
    {
        DOTween.To(() => WaterPan.GetComponent<SpriteRenderer>().color, x =>
        WaterPan.GetComponent<SpriteRenderer>().color = x, new Color32(223, 220, 116, 154), 3).OnComplete(delegate
        {
            InstatiateBubles();
            action = 14;
        });
    }

    /// <summary>
    /// Each call draws one random delay in 0–2.1 s and repeats it loops (2) times, spawning a
    /// bubble at y = 0 and random x in -3.879 to -3.077 each time; OnComplete starts a new round
    /// with a fresh delay while action is 24 or less.
    /// </summary>
    private void InstatiateBubles()
    {
        DOVirtual.DelayedCall(Random.Range(0f, 2.1f), delegate
        {
            Debug.Log(loops);
            countbubles++;
            Instantiate(BubllesGameObject, new Vector3(Random.Range(-3.879f, -3.077f), 0, 0), Quaternion.identity);
        })
        .SetLoops(loops).OnComplete(
        delegate
        {
            if (action <= 24)
            {
                InstatiateBubles();
            }
        }
        );
    }

    /// <summary>
    /// While IsSwitch is set, flashes the switch green and back (two 0.3 s yoyo loops) and calls
    /// itself when done.
    /// </summary>
    private void SwitchColor()
    {
        if (IsSwitch)
        {
            DOTween.To(() => SwitchGameObject.GetComponent<SpriteRenderer>().color, x =>
            SwitchGameObject.GetComponent<SpriteRenderer>().color = x, new Color32(54, 223, 0, 255), 0.3f).SetLoops(2,
            LoopType.Yoyo).OnComplete(
            SwitchColor);
        }

        // Once stirring time reaches 2 s at step 21, the pan is tinted once; IsSwipeSpoonColor
        // blocks a repeat.
        if (Timer >= 2 && IsSwipeSpoonColor && action == 21)
        {
            DOTween.To(() => WaterPan.GetComponent<SpriteRenderer>().color, x =>
            WaterPan.GetComponent<SpriteRenderer>().color = x, new Color32(245, 255, 150, 250), 3);
            IsSwipeSpoonColor = false;
        }
    }

    /// <summary>
    /// v is the pointer in world space; LinePart's two points draw the cut from the press point to
    /// it while the button is held.
    /// </summary>
    private void Slicer()
    {
        if (IsSlicer)
        {
            Vector3 v = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (Input.GetMouseButton(0))
            {
                //store beginning position when clicking first
                if (!IsPressed)
                {
                    pressmouse = v;
                    LinePart.GetComponent<LineParticle>().m_Points[0] = new Vector3(pressmouse.x, pressmouse.y, 0.0f);
                    LinePart.SetActive(true);
                }
                //register that we have pressed and it is not one frame
                IsPressed = true;
            }
            //when we release do background processing
            else if (IsPressed == true)
            {
                // On release the cut runs from the press point to the release point, then the line
                // is zeroed and hidden.
                SpriteSlicer2D.SliceAllSprites(pressmouse, v);
                LinePart.GetComponent<LineParticle>().m_Points[0] = new Vector3(0, 0, 0);
                LinePart.GetComponent<LineParticle>().m_Points[1] = new Vector3(0, 0, 0);
                LinePart.SetActive(false);
                IsPressed = false;
            }
            LinePart.GetComponent<LineParticle>().m_Points[1] = new Vector3(v.x, v.y, 0.0f);

            // Once six or more sprites tagged "bootter" exist, slicing ends: each piece gets
            // ColliderEnterPan, moves under the parent of "кастрюля" and is retagged "butterCol",
            // so later searches no longer count it.
            if (GameObject.FindGameObjectsWithTag("bootter").Length >= 6)
            {
                lookat.IsKnife = false;
                IsSlicer = false;
                foreach (GameObject slice in GameObject.FindGameObjectsWithTag("bootter"))
                {
                    print(11111);
                    slice.AddComponent<ColliderEnterPan>();
                    slice.transform.parent = GameObject.Find("кастрюля").transform.parent;
                    ButterAnimator.Play("butterRotate");
                    slice.tag = "butterCol";
                }
            }
        }
    }

    private void ColliderInPan()
    {
        // Once EnterCollider reaches 3 this plays "butterInPosition" on every later frame, while
        // IsKnifeSize lets the knife scale be halved only once.
        if (EnterCollider >= 3)
        {
            ButterAnimator.Play("butterInPosition");
            if (IsKnifeSize)
            {
                Knife.transform.DOScale(Knife.transform.localScale / 2, 1);
                IsKnifeSize = false;
            }
        }
    }

    /// <summary>
    /// The counter is raised before use, so the first call reveals ProteinList[0]; the count must
    /// stay within the list's length.
    /// </summary>
    public void EgsAction()
    {
        EventSoundController.countegs++;
        Debug.Log(EventSoundController.countegs);
        ProteinList[EventSoundController.countegs - 1].GetComponent<SpriteRenderer>().enabled = true;
    }

    /// <summary>
    /// After DelayCall seconds it optionally tweens back to the default view (size 4 at x -4.19, y
    /// 0) over 1 s, then after one more second, even when restart is false, tweens to the requested
    /// size and position over TimeTween. Step 46's call reaches size 1.76 at (-8.06, 0) two seconds
    /// after the tap.
    /// </summary>
    public void CamSize(float DelayCall = 1.5f, float OrthoSizeCam = 4, float PosXCam = -4.19f, float TimeTween = 1,
        bool restart = true, float PosYCam = 0)
    {
        DOVirtual.DelayedCall(DelayCall, delegate
       {
           //Сброс в дефолтные настройки
           if (restart)
           {
               Camera.main.DOOrthoSize(4, 1);
               Camera.main.transform.DOMoveX(-4.19f, 1, false);
               Camera.main.transform.DOMoveY(0, 1, false);
           }

           //Выбор настройки
           DOVirtual.DelayedCall(1, delegate
           {
               Camera.main.DOOrthoSize(OrthoSizeCam, TimeTween);
               Camera.main.transform.DOMoveX(PosXCam, TimeTween, false);
               Camera.main.transform.DOMoveY(PosYCam, TimeTween, false);

           });

       });
    }

    /// <summary>
    /// Ticks every 0.3 s, lowering minutes by one and showing values under 10 with "0" and 10–19
    /// with a leading space; at 0 it shows "00", sets step 42 and stops rescheduling. From 25 the
    /// countdown takes 25 × 0.3 = 7.5 s.
    /// </summary>
    private void TimerReset()
    {
        DOVirtual.DelayedCall(0.3f, delegate
        {
            if (minutes > 0)
            {
                minutes--;
            }

            if (minutes == 0)
            {
                Minutes.text = "00";
                action = 42;
            }
            else if (minutes < 10 && minutes > 0)
            {
                Minutes.text = "0" + minutes;
            }
            else if (minutes <= 19 && minutes >= 10)
            {
                Minutes.text = " " + minutes;
            }
            else
            {
                Minutes.text = minutes.ToString();
            }

            if (minutes != 0)
            {
                TimerReset();
            }
        });
    }

}
