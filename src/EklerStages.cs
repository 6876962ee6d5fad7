using DG.Tweening;
using UnityEngine;

/// <summary>
/// The stages of the eclair level that no tap, swipe or tween moves on. Each stage's work is done
/// once, on the frame the level reaches it: it plays what leads to the next animation event, shows
/// or hides what the stage needs and moves action on to the stage that waits for that event or tap.
/// </summary>
public partial class Ekler
{
    private void Action()
    {
        switch (action)
        {
            //Стакан с водой готов
            case 2:
                // The glass comes forward; its clip sends Glass, and a tap on the water pours it.
                WaterAnimator.Play("glass");
                action = 3;
                break;

            //Вода в кастрюле
            case 5:
                // The pan goes onto the stove; the water clip sends GlassEnd when the glass is back.
                PanAnimator.Play("pan");
                action = 6;
                break;

            //Соль в кастрюле, включить плиту
            case 11:
                MasloGameObjectб.SetActive(false);
                CamSize();
                // The switch pulses until it is turned on.
                IsSwitch = true;
                SwitchColor();
                action = 12;
                break;

            //Тесто размешано, выключить плиту
            case 22:
                IsSwitch = true;
                SwitchColor();
                action = 23;
                break;

            //Плита выключена, яйца
            case 24:
                CamSize(0, 2.06f, -1.46f, 1, false);
                PanAnimator.Play("panEgs");
                IsEgsEnabled = true;
                action = 25;
                break;

            //Белки взбиты, тесто в шприц
            case 31:
                CamSize();
                SyringeAnimator.Play("syringeFill");
                action = 33;
                break;

            //Эклеры на протвене, открыть духовку
            case 35:
                OvenDoorAnimator.Play("OvenDoorOpen");
                action = 36;
                break;

            //Протвень в духовке, закрыть и настроить таймер
            case 38:
                OvenDoorAnimator.Play("OvenDoorClose");
                Plus.SetActive(true);
                Minus.SetActive(true);
                TimerInOven.SetActive(true);
                AudioController.ReleaseStreams();
                AudioController.PlaySound("owen");
                action = 40;
                break;

            //Выпекание: эклеры темнеют, пока идет таймер
            case 41:
                if (colorsg > 200)
                {
                    colorsg--;
                    foreach (GameObject dough in DoughEkler)
                        dough.GetComponent<SpriteRenderer>().color = new Color32(255, colorsg, colorsg, 255);
                }
                break;

            //Таймер закончился, открыть духовку
            case 42:
                Plus.SetActive(false);
                Minus.SetActive(false);
                OvenDoorAnimator.Play("OvenDoorOpen");
                foreach (GameObject dough in DoughEkler)
                    dough.SetActive(false);
                foreach (GameObject ekler in OvenEkler)
                    ekler.SetActive(true);
                action = 43;
                break;

            //Протвень на столе, крем в шприц
            case 45:
                SyringeAnimator.Play("syringeCream");
                action = 46;
                break;

            //Крем в эклерах
            case 48:
                Pena.SetActive(true);
                SyringeAnimator.Play("cream1");
                action = 49;
                break;

            case 50:
                Pena1.SetActive(true);
                SyringeAnimator.Play("cream2");
                action = 51;
                break;

            //Все три эклера с кремом: глазирование
            case 52:
                Pena2.SetActive(true);
                action = 53;
                DOVirtual.DelayedCall(LanguageAudio.GetSoundByName("hp-94").length + 1, delegate
                {
                    SceneLoader.Instance.SwitchToScene(SceneLoader.Scenes.EklerDecoration);
                });
                break;
        }
    }
}
