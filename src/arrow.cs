using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// A hint component that enlarges and shrinks the object the player needs next. It reacts to two
/// triggers. The first is an idle timer while a level's activearrowtimer is set. The second is a
/// wrong tap flagged by that level's mimo. The active scene name picks which level's step counter
/// (deystivie or deystvie) is read, and that step number picks the object by its scene name.
/// </summary>
public class arrow : MonoBehaviour
{
    public GameObject arrows; // объект стрелки
    public Animator arrowanimator; // аниматор стрелки

    private float x; // координаты нужного объекта
    private float y;
    private float z;

    /// <summary>
    /// Public and static, so other scripts can reset the idle count. This component also sets it to
    /// 0 whenever a level's activearrowtimer is off, and on every frame a pulse is running.
    /// </summary>
    public static float timer; // таймер спустя время будет появляться стрелка
    /// <summary>
    /// While true, reaching the delay window may start a pulse. The idle reset paths set it back to
    /// true.
    /// </summary>
    private bool deyblock; // если есть активная стрелка то срелка исчезает

    private bool active;
    private bool startscale;
    /// <summary>
    /// Static and public, so level scripts can set it. While true, the next flagged wrong tap
    /// starts a pulse. elementobj clears it, and the reset after the 5 second wait sets it again.
    /// </summary>
    public static bool deyblockmimo; // если нажали по элементу стрелка исчезает

    AnimatorStateInfo currInfo; // для определения анимации у объекта беретсятанимация если она есть и записывается в переменную
    private float timeanim; // переменная в которую записывается время анимации

    /// <summary>
    /// Seconds elapsed in the current pulse, from 0 to 1.2. It is set back to 0 when the pulse
    /// ends.
    /// </summary>
    private float timerscale;

    /// <summary>
    /// Idle seconds before a hint pulse may start.
    /// </summary>
    private float timepodskazka; // задержка перед появлением

    private Vector3 startpos; // начальный размер элемента
    private GameObject element; // элемент который выполянет роль стрелки на уровне
    private GameObject pulseelement; // the object the running pulse started on, whose size startpos holds

    void Start()
    {
        // The idle state is played first so that the length read just below is the idle clip's
        // length.
        arrowanimator.Play("arrowidle"); // в начале мы запускаем анимацию покоя

        deyblock = true; // блок
        deyblockmimo = true;
        // Layer 0 is read in the same frame Play was called, so the state info may still describe
        // the controller's default state rather than arrowidle. Whichever it is, its length sets
        // how wide the hint window is.
        currInfo = arrowanimator.GetCurrentAnimatorStateInfo(0); // оперделяем анимацию стрелочки которая сейчас In USe(используется)
        // The hint window runs from timepodskazka to timepodskazka + timeanim. For example, with a
        // 1 s clip it runs from 5 s to 6 s of idle time.
        timeanim = currInfo.length; // и получаем ее длину записывая ее в переменную 

        timepodskazka = 5; // время появления стрелки
        // Clears any wrong tap flag left over in level1's static state, so a new scene does not
        // start with a pending hint.
        level1.mimo = false; // отключение опредленного скрипта

        active = false; // отключение 
        startscale = true; // и включение скрипта

        // The screen stays awake for the whole session. Hints depend on the player idling, and the
        // phone must not lock during that wait.
        Screen.sleepTimeout = SleepTimeout.NeverSleep; // не давать телефону заснуть
    }
    void Update()
    {
        // сдесь мы вызываем функции перехода на определенный уровень
        levels1();
        levels2();
        levels3();
        levels4();

        // скрипт масштабирования элемента
        if (active) // активный скрипт
        {
            // The shared idle timer stays at 0 for as long as a pulse runs. The 5 second wait
            // before the next hint therefore counts from the end of the pulse, so hints repeat
            // roughly every 6.2 s while the player stays idle.
            timer = 0; // в это время убираем таймер
            // The level methods above may have pointed element at the next step's object; the
            // pulse stays on its own.
            element = pulseelement;

            // The pulse is six 0.2 s phases (grow, back, grow, back, grow, back), so it lasts 1.2
            // s in total. The phase bounds are compared against elapsed seconds, so the number of
            // frames per phase follows the frame rate.
            timerscale += Time.deltaTime; // и с помощью этого Таймера выполняем эффект Увеличения и уменьшения

            if (timerscale < 0.2)
            {
                // The grow target is recomputed from the current scale every frame, so each frame
                // aims 0.9% above where it already is. The step is capped at Time.deltaTime. At 60
                // fps and scale (1,1,1), the target is 0.009·√3 ≈ 0.0156 away, which is under the
                // 0.0167 cap, so the element reaches it. Over the 0.2 s phase, about 12 frames
                // give 1.009^12 ≈ 1.11 times the size.
                element.transform.localScale = Vector3.MoveTowards(element.transform.localScale, element.transform.localScale * 1.009f, 1 * Time.deltaTime);
            }
            else if (timerscale <= 0.4)
            {
                // Shrink phases move back toward startpos rather than dividing by the growth
                // factor. The element always ends the pulse at the size it had before the pulse
                // began, as long as the 0.2 s phase is long enough for it to get there.
                element.transform.localScale = Vector3.MoveTowards(element.transform.localScale, startpos, 1 * Time.deltaTime);
            }
            else if (timerscale <= 0.6)
            {
                element.transform.localScale = Vector3.MoveTowards(element.transform.localScale, element.transform.localScale * 1.009f, 1 * Time.deltaTime);
            }
            else if (timerscale <= 0.8)
            {
                element.transform.localScale = Vector3.MoveTowards(element.transform.localScale, startpos, 1 * Time.deltaTime);
            }
            else if (timerscale <= 1)
            {
                element.transform.localScale = Vector3.MoveTowards(element.transform.localScale, element.transform.localScale * 1.009f, 1 * Time.deltaTime);
            }
            else if (timerscale <= 1.2)
            {
                element.transform.localScale = Vector3.MoveTowards(element.transform.localScale, startpos, 1 * Time.deltaTime);
            }
            else if (timerscale >= 1.2)
            {
                // Clearing active and setting startscale lets the next elementobj call record a
                // fresh starting size.
                active = false;  // отключение скрипта
                timerscale = 0; // сброс таймера
                startscale = true; // включение другого скрипта
            }
        }
    }
    /// <summary>
    /// Starts a pulse on element and advances it by one frame, using the same 1.2 s timeline as
    /// Update. element must already be set to a found object, or the transform access throws a
    /// NullReferenceException. The calling branches assign element just before calling this method.
    /// </summary>
    public void elementobj()
    {
        // этот метод повторяет масштабирование из Update
        if (startscale) // мы записываем первоначальный размер Объекта для того чтобы на последнем этапе вернуть объект к его изначальному размер как на уровне
        {
            startpos = element.transform.localScale;
            pulseelement = element;
            Debug.Log(startpos);
        }

        // After this line startscale is false until the pulse ends, so startpos stays fixed for
        // the whole pulse.
        startscale = false; // отключение скрипта
        // Setting active hands the remaining frames of the pulse to Update. Callers only need to
        // call this method once.
        active = true; // и включение другого
        // Clearing deyblockmimo stops click from restarting the pulse on every frame while the
        // same wrong tap is being handled.
        deyblockmimo = false;

        timerscale += Time.deltaTime; // и с помощью этого Таймера выполняем эффект Увеличения и уменьшения

        if (timerscale < 0.2)
        {
            element.transform.localScale = Vector3.MoveTowards(element.transform.localScale, element.transform.localScale * 1.009f, 1 * Time.deltaTime);
        }
        else if (timerscale <= 0.4)
        {
            element.transform.localScale = Vector3.MoveTowards(element.transform.localScale, startpos, 1 * Time.deltaTime);
        }
        else if (timerscale <= 0.6)
        {
            element.transform.localScale = Vector3.MoveTowards(element.transform.localScale, element.transform.localScale * 1.009f, 1 * Time.deltaTime);
        }
        else if (timerscale <= 0.8)
        {
            element.transform.localScale = Vector3.MoveTowards(element.transform.localScale, startpos, 1 * Time.deltaTime);
        }
        else if (timerscale <= 1)
        {
            element.transform.localScale = Vector3.MoveTowards(element.transform.localScale, element.transform.localScale * 1.009f, 1 * Time.deltaTime);
        }
        else if (timerscale <= 1.2)
        {
            element.transform.localScale = Vector3.MoveTowards(element.transform.localScale, startpos, 1 * Time.deltaTime);
        }
        else if (timerscale >= 1.2f)
        {
            deyblock = false;
            timerscale = 0;
            startscale = true;
        }
    }
    // методы для показа стрелочек и их элементов на каждом уровне 1...2...3..
    public void levels1()
    {
        // Scene names must match exactly. A renamed scene gets no hints, and nothing reports an
        // error.
        if (SceneManager.GetActiveScene().name == "level1")
        {
            // Whenever the level turns the hint timer off, the arrow goes back to idle, the start
            // gate reopens and the idle count restarts. The next hint therefore waits the full
            // delay again.
            if (!level1.activearrowtimer) // проверяем какой элемент выбран для того чтобы показать стрелку на изучаемом элементе
            {
                arrowanimator.Play("arrowidle");
                deyblock = true;
                timer = 0;
            }
            if (level1.activearrowtimer) // активация стрелки
            {
                // Each step number is matched to exactly one object name. A step without a branch
                // shows no hint.
                if (level1.deystivie == 1) // происходит определения элемента
                {
                    // GameObject.Find looks up the object by name on every frame, and it only
                    // finds active objects. If the object is missing or inactive, it returns null
                    // and the next line throws.
                    element = GameObject.Find("muka");
                    x = element.transform.localScale.x;
                    y = element.transform.localScale.y;
                    z = element.transform.localScale.z;
                    // Idle time builds up only on frames where this step's branch runs, that is,
                    // while the timer flag is on and the step number matches.
                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка
                    Debug.Log(timer);
                    // A pulse may start only inside the window after the delay. Once the timer
                    // passes the window, the else branch resets it, so a missed start comes around
                    // again after another 5 s.
                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim) // проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        // The gate makes sure a pulse is started only while it is open.
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka) // Если таймер больше или равен 5
                    {
                        // Goes back to idle and rearms the gate, so the hint cycle repeats for as
                        // long as the player stays idle on this step.
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
                if (level1.deystivie == 2) // происходит определения элемента
                {
                    element = GameObject.Find("солонка");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;
                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim) // проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka) // Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
                if (level1.deystivie == 3) // происходит определения элемента
                {
                    element = GameObject.Find("сахар");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;
                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim) // проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka) // Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
                if (level1.deystivie == 4) // происходит определения элемента
                {
                    element = GameObject.Find("яйцо");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;
                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim) // проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka) // Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
                if (level1.deystivie == 5) // происходит определения элемента
                {
                    element = GameObject.Find("масло");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;
                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim) // проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka) // Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
                if (level1.deystivie == 6) // происходит определения элемента
                {
                    element = GameObject.Find("молоко");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;
                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim) // проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka) // Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
            }
            // The wrong tap hint runs after the idle hint in the same frame. The two share element
            // and timer, so the branch that runs last decides which object element points to.
            click();
        }
    }
    public void levels2()
    {
        // This method covers the second level, with steps 1 to 8. It reads level2.deystvie; the
        // first level's counter is named deystivie.
        if (SceneManager.GetActiveScene().name == "level2")
        {
            if (!level2.activearrowtimer) // проверяем какой элемент выбран для того чтобы показать стрелку на изучаемом элементе
            {
                arrowanimator.Play("arrowidle");
                deyblock = true;
                timer = 0;
            }
            if (level2.activearrowtimer)  // активация стрелки
            {
                if (level2.deystvie == 1) // происходит определения элемента
                {
                    element = GameObject.Find("молоко");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;

                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim) // проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka) // Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
                if (level2.deystvie == 2) // происходит определения элемента
                {
                    element = GameObject.Find("яйцо");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;

                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim)// проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka) // Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
                if (level2.deystvie == 3) // происходит определения элемента
                {
                    // Refers to a second egg instance by its duplicate name. A plain name lookup
                    // could return either egg, so the suffixed name is what keeps the two steps on
                    // separate objects.
                    element = GameObject.Find("яйцо (1)");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;
                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim) // проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka) // Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
                if (level2.deystvie == 4) // происходит определения элемента
                {
                    element = GameObject.Find("сода");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;

                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim) // проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka)// Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
                if (level2.deystvie == 5) // происходит определения элемента
                {
                    element = GameObject.Find("лимон");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;

                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim) // проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka) // Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
                if (level2.deystvie == 6) // происходит определения элемента
                {
                    element = GameObject.Find("muka");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;
                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim) // проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka) // Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
                if (level2.deystvie == 7) // происходит определения элемента
                {
                    element = GameObject.Find("какао");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;
                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim) // проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka) // Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
                if (level2.deystvie == 8) // происходит определения элемента
                {
                    element = GameObject.Find("сахар");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;

                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim)// проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka)// Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
            }
            click();
        }
    }
    /// <summary>
    /// This method covers the third level. Steps 1 to 4 and step 6 have objects. Step 5 has no
    /// branch here, so it shows no idle hint.
    /// </summary>
    public void levels3()
    {
        if (SceneManager.GetActiveScene().name == "level3")
        {
            if (!level3.activearrowtimer) // проверяем какой элемент выбран для того чтобы показать стрелку на изучаемом элементе
            {
                arrowanimator.Play("arrowidle");
                deyblock = true;
                timer = 0;
            }
            if (level3.activearrowtimer) // активация стрелки
            {
                if (level3.deystvie == 1) // происходит определения элемента
                {
                    element = GameObject.Find("яйцо");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;

                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim) // проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka) // Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
                if (level3.deystvie == 2) // происходит определения элемента
                {
                    // Same as in level2: the suffixed name picks the second egg, not the first.
                    element = GameObject.Find("яйцо (1)");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;

                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim) // проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka) // Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
                if (level3.deystvie == 3) // происходит определения элемента
                {
                    element = GameObject.Find("сахар");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;

                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim) // проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka) // Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
                if (level3.deystvie == 4) // происходит определения элемента
                {
                    element = GameObject.Find("миксер");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;

                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim) // проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka) // Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
                if (level3.deystvie == 6) // происходит определения элемента
                {
                    element = GameObject.Find("muka");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;
                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка
                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim) // проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka) // Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
            }
            click();
        }
    }

    /// <summary>
    /// This method covers the fourth level. Steps 1, 2, 3 and 5 have objects. Step 4 has no branch
    /// here, so it shows no idle hint.
    /// </summary>
    public void levels4()
    {
        if (SceneManager.GetActiveScene().name == "level4")
        {
            if (!level4.activearrowtimer) // проверяем какой элемент выбран для того чтобы показать стрелку на изучаемом элементе
            {
                // Logs on every frame while level4's hint timer is off.
                Debug.Log("OK");
                arrowanimator.Play("arrowidle");
                deyblock = true;
                timer = 0;
            }
            if (level4.activearrowtimer) // активация стрелки
            {
                if (level4.deystvie == 1) // происходит определения элемента
                {
                    element = GameObject.Find("масло");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;

                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim) // проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka) // Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
                if (level4.deystvie == 2) // происходит определения элемента
                {
                    element = GameObject.Find("яйцо");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;

                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim) // проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka) // Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
                if (level4.deystvie == 3) // происходит определения элемента
                {
                    element = GameObject.Find("солонка");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;

                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim) // проверяем, что таймер больше или равен 5, а также чтобы таймер был меньше, чем количество времени задержки + время воспроизведения анимации
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka) // Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
                if (level4.deystvie == 5) // происходит определения элемента
                {
                    element = GameObject.Find("сковорода");
                    x = element.transform.position.x;
                    y = element.transform.position.y;
                    z = element.transform.position.z;
                    timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                    if (timer >= timepodskazka && timer <= timepodskazka + timeanim)
                    {
                        if (deyblock) // еси блок активирован
                        {
                            elementobj();
                        }
                    }
                    else if (timer >= timepodskazka) // Если таймер больше или равен 5
                    {
                        arrowanimator.Play("arrowidle");
                        deyblock = true;
                        timer = 0;
                    }
                }
            }
            click();
        }
    }
    // отдельный метод для при клике на объект появлялась срелка для приказанию на определенный объект
    public void click()
    {
        // A level's mimo flag turns this path on. It stays on until the reset below clears it, so
        // the same tap is not handled twice.
        if (SceneManager.GetActiveScene().name == "level1" && level1.mimo)
        {
            if (level1.deystivie == 1)
            {
                element = GameObject.Find("muka");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;

                // This adds to the same shared timer as the idle path, so the 5 second wait here
                // overlaps the idle count. While the pulse runs, Update holds the timer at 0, so
                // the wait really starts when the pulse ends.
                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка
                // This is true only before the first call for this tap. elementobj clears it, so
                // the following frames fall through to the wait.
                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    // Rearms the wrong tap gate and clears the level's flag. Another hint needs a
                    // new wrong tap.
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level1.mimo = false; // сброс выполняемого скрипта 
                }
            }
            if (level1.deystivie == 2)
            {
                element = GameObject.Find("солонка");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;

                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level1.mimo = false;// сброс выполняемого скрипта 
                }
            }
            if (level1.deystivie == 3)
            {
                element = GameObject.Find("сахар");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;

                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level1.mimo = false; // сброс выполняемого скрипта 
                }
            }
            if (level1.deystivie == 4)
            {
                element = GameObject.Find("яйцо");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;

                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level1.mimo = false; // сброс выполняемого скрипта 
                }
            }
            if (level1.deystivie == 5)
            {
                element = GameObject.Find("масло");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;

                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level1.mimo = false; // сброс выполняемого скрипта 
                }
            }
            if (level1.deystivie == 6)
            {
                element = GameObject.Find("молоко");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;
                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level1.mimo = false;// сброс выполняемого скрипта 
                }
            }
        }
        // This is the same wrong tap flow for the second level, steps 1 to 8.
        if (SceneManager.GetActiveScene().name == "level2" && level2.mimo)
        {
            if (level2.deystvie == 1)
            {
                element = GameObject.Find("молоко");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;

                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level2.mimo = false; // сброс выполняемого скрипта 
                }
            }
            if (level2.deystvie == 2)
            {
                element = GameObject.Find("яйцо");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;
                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level2.mimo = false; // сброс выполняемого скрипта 
                }
            }
            if (level2.deystvie == 3)
            {
                // The second egg is found by its suffixed name, matching the idle path.
                element = GameObject.Find("яйцо (1)");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;

                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level2.mimo = false; // сброс выполняемого скрипта 
                }
            }
            if (level2.deystvie == 4)
            {
                element = GameObject.Find("сода");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;

                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level2.mimo = false; // сброс выполняемого скрипта 
                }
            }
            if (level2.deystvie == 5)
            {
                element = GameObject.Find("лимон");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;

                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка
                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level2.mimo = false;// сброс выполняемого скрипта 
                }
            }
            if (level2.deystvie == 6)
            {
                element = GameObject.Find("muka");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;

                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level2.mimo = false;// сброс выполняемого скрипта 
                }
            }
            if (level2.deystvie == 7)
            {
                element = GameObject.Find("какао");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;

                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level2.mimo = false;// сброс выполняемого скрипта 
                }
            }
            if (level2.deystvie == 8)
            {
                element = GameObject.Find("сахар");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;

                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level2.mimo = false;// сброс выполняемого скрипта 
                }
            }
        }
        // This is the same wrong tap flow for the third level. Step 5 has no branch, so a wrong
        // tap on that step leaves mimo set and shows nothing.
        if (SceneManager.GetActiveScene().name == "level3" && level3.mimo)
        {
            if (level3.deystvie == 1)
            {
                element = GameObject.Find("яйцо");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;

                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level3.mimo = false; // сброс выполняемого скрипта 
                }
            }
            if (level3.deystvie == 2)
            {
                element = GameObject.Find("яйцо (1)");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;

                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level3.mimo = false; // сброс выполняемого скрипта 
                }
            }
            if (level3.deystvie == 3)
            {
                element = GameObject.Find("сахар");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;
                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level3.mimo = false; // сброс выполняемого скрипта 
                }
            }
            if (level3.deystvie == 4)
            {
                element = GameObject.Find("миксер");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;
                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level3.mimo = false; // сброс выполняемого скрипта 
                }
            }
            if (level3.deystvie == 6)
            {
                element = GameObject.Find("muka");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;

                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level3.mimo = false; // сброс выполняемого скрипта 
                }
            }
        }
        // This is the same wrong tap flow for the fourth level. Step 4 has no branch, so a wrong
        // tap on that step leaves mimo set and shows nothing.
        if (SceneManager.GetActiveScene().name == "level4" && level4.mimo)
        {
            if (level4.deystvie == 1)
            {
                element = GameObject.Find("масло");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;
                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level4.mimo = false; // сброс выполняемого скрипта 
                }
            }
            if (level4.deystvie == 2)
            {
                element = GameObject.Find("яйцо");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;
                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level4.mimo = false;// сброс выполняемого скрипта 
                }
            }
            if (level4.deystvie == 3)
            {
                element = GameObject.Find("солонка");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;

                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level4.mimo = false; // сброс выполняемого скрипта 
                }
            }
            if (level4.deystvie == 5)
            {
                element = GameObject.Find("сковорода");
                x = element.transform.position.x;
                y = element.transform.position.y;
                z = element.transform.position.z;
                timer += Time.deltaTime; // запуск таймера спутсия 5 секунд после чего появится стрелка

                if (deyblockmimo) // если есть возможность показа для того чтобы показ был ровно один раз а не несколько
                {
                    elementobj();
                }
                else if (timer >= 5) // Если таймер больше или равен 5
                {
                    arrowanimator.Play("arrowidle");
                    deyblockmimo = true;
                    timer = 0;
                    level4.mimo = false; // сброс выполняемого скрипта 
                }
            }
        }
    }
}
