/*
 * Gathers parameterless public handlers. Each one plays a named sound through AudioController,
 * writes the static step counter Ekler.action, or drives Biscuit's animators and timer. The static
 * flags IsAddFurther and IsAddFurtherShugar are shared by every instance and are reset by each
 * Awake, so each one-off voice line plays once after a reset. mixdis and IsEndFlour belong to the
 * instance. Handlers that find objects by name or tag need those objects present when they are
 * called.
 */
using DG.Tweening;
using UnityEngine;

public class EventSoundController : MonoBehaviour
{
    public static bool IsAddFurther = true, IsAddFurtherShugar = true;
    public static int countegs;
    /// <summary>
    /// Per-instance guards, each letting its first action happen only once for this component.
    /// </summary>
    private bool mixdis = true, IsEndFlour = true;
    private void Awake()
    {
        IsAddFurther = true;
        IsAddFurtherShugar = true;
        mixdis = true;
        IsEndFlour = true;
    }

    public void egg01()
    {
        AudioController.PlaySound("egg_01");
    }

    public void egg02()
    {
        AudioController.PlaySound("egg_02");
    }

    public void salt()
    {
        AudioController.PlaySound("salt");
    }

    public void shugar()
    {
        AudioController.PlaySound("shugar");
    }

    public void whitepowder()
    {
        AudioController.PlaySound("whitepowder");
    }

    public void andFurtherwhitepowder()
    {
        // On the first call, peppa (found by tag) switches to idle_talk while hp-5 plays, and
        // returns to idle after that clip's length. Later calls do nothing until an Awake resets
        // the flag.
        if (IsAddFurther == true)
        {
            GameObject.FindWithTag("peppa").GetComponent<Animator>().SetTrigger("idle_talk");
            AudioController.PlaySound("hp-5");
            DOVirtual.DelayedCall(LanguageAudio.GetSoundByName("hp-5").length, delegate {
                GameObject.FindWithTag("peppa").GetComponent<Animator>().SetTrigger("idle");
            });
            IsAddFurther = false;
        }
    }

    public void andFurtherShugar()
    {
        // Same pattern with its own flag, so the powder line and the sugar line can each play
        // once.
        if (IsAddFurtherShugar == true)
        {
            GameObject.FindWithTag("peppa").GetComponent<Animator>().SetTrigger("idle_talk");
            AudioController.PlaySound("hp-5");
            DOVirtual.DelayedCall(LanguageAudio.GetSoundByName("hp-5").length, delegate {
                GameObject.FindWithTag("peppa").GetComponent<Animator>().SetTrigger("idle");
            });
            IsAddFurtherShugar = false;
        }
    }

    public void oil()
    {
        AudioController.PlaySound("oil");
    }

    public void milk()
    {
        AudioController.PlaySound("milk");
    }

    public void cocoa()
    {
        AudioController.PlaySound("cocoa");
    }

    public void lime()
    {
        AudioController.PlaySound("lime");
    }

    public void soda()
    {
        AudioController.PlaySound("soda");
    }

    public void mixer()
    {
        // The mixer sound plays on the first call only.
        if (mixdis == true)
        {
            AudioController.PlaySound("mixer");
            mixdis = false;
        }
    }

    public void form()
    {
        AudioController.PlaySound("form");
    }

    public void owen()
    {
        AudioController.PlaySound("owen");
    }

    public void dough()
    {
        AudioController.PlaySound("dough");
    }

    public void boilin_oil_loop()
    {
        AudioController.PlaySound("boilin_oil_loop");
    }

    //---------------Eclers--------------------------

    public void WaterEnd()
    {
        // These Ekler handlers write fixed step numbers rather than incrementing, so a repeated
        // call sets the same value again.
        Ekler.action = 2;
    }
    public void Glass()
    {
        Ekler.action = 4;        
    }
    public void PanStart()
    {
        Ekler.action = 5;
    }
    public void GlassEnd()
    {
        Ekler.action = 7;
        AudioController.ReleaseStreams();
        AudioController.PlaySound("hp-80");
    }
    public void SlicerEnd()
    {
        Ekler.Instance.CamSize(0, 2.06f, -1.46f, 1.0f, false, 0);        
        Ekler.action = 9;
        AudioController.ReleaseStreams();
        AudioController.PlaySound("hp-68");
    }
    public void SaltEnd()
    {
        Ekler.action = 11;
        AudioController.ReleaseStreams();
        AudioController.PlaySound("hp-81");
    }
    public void Flour()
    {
        // Flour is the only handler here that increments the step. From 18, three calls reach 21,
        // the value FlourEnd checks for.
        Ekler.action++;

    }
    public void FlourEnd()
    {
        // The first call consumes IsEndFlour and jumps the step to 18. flourBiscuit uses the same
        // flag, so whichever of the two runs first takes it.
        if (IsEndFlour == true)
        {
            IsEndFlour = false;
            Ekler.action = 18;
        }
        // This check runs after the jump, so a call made at step 21 plays hp-84.
        if (Ekler.action == 21)
        {
            AudioController.ReleaseStreams();
            AudioController.PlaySound("hp-84");
        }
    }
    public void Egs()
    {
        Ekler.Instance.EgsAction();
        // Both named children gain 10 sorting steps on every call, so repeated calls keep
        // stacking.
        transform.FindChild("egs1").GetComponent<SpriteRenderer>().sortingOrder += 10;
        transform.FindChild("egs2").GetComponent<SpriteRenderer>().sortingOrder += 10;
    }
    public void EndEgs()
    {
        Ekler.IsEgsEnabled = true;
        AudioController.ReleaseStreams();
        if (Ekler.action < 30)
        {
            // Integer Random.Range excludes its upper bound: (0,2) gives 0 or 1, an even split,
            // and (87,89) gives 87 or 88. The clip is therefore hp-87, hp-88 or hp-5.
            if (Random.Range(0, 2) == 1)
            {
                AudioController.PlaySound("hp-" + Random.Range(87, 89));
            }
            else
            {
                AudioController.PlaySound("hp-5");
            }
        }
        // hp-84 plays at exactly 30; above 30 no clip plays.
        if (Ekler.action == 30)
        {
            AudioController.ReleaseStreams();
            AudioController.PlaySound("hp-84");
        }

    }
    public void EndMixProtein()
    {
        Ekler.action = 31;
    }
    public void DoughEkler1()
    {
        GameObject.Find("DoughEler").GetComponent<Animator>().Play("DoughEkler");
        AudioController.ReleaseStreams();
        AudioController.PlaySound("hp-90");
    }
    public void DoughEkler2()
    {

        GameObject.Find("DoughEler (1)").GetComponent<Animator>().Play("DoughEkler1");
        // Same random choice as EndEgs, without releasing streams first.
        if (Random.Range(0, 2) == 1)
        {
            AudioController.PlaySound("hp-" + Random.Range(87, 89));

        }
        else
        {
            AudioController.PlaySound("hp-5");
        }
    }
    public void DoughEkler3()
    {
        GameObject.Find("DoughEler (2)").GetComponent<Animator>().Play("DoughEkler2");
        if (Random.Range(0, 2) == 1)
        {
            AudioController.PlaySound("hp-" + Random.Range(87, 89));
        }
        else
        {
            AudioController.PlaySound("hp-5");
        }
    }
    public void EndSuringe()
    {
        Ekler.action = 35;
        
    }
    public void OvenTrayEnd()
    {
        Ekler.action = 38;
    }
    public void CloseDoor()
    {
        Ekler.action = 45;
    }
    public void Pena()
    {
        Ekler.action = 48;
        AudioController.ReleaseStreams();
        AudioController.PlaySound("hp-94");
    }
    public void Pena1()
    {
        Ekler.action = 50;
        
    }
    public void Pena2()
    {
        Ekler.action = 52;
        
    }
    public void EndGlaze()
    {
        EklerDecoration.IsGlaze = true;
    }
    public void EndEgsBiscuit()
    {
        // The animator is switched off, then the object slides to a random local x between 0.1 and
        // 0.5 over 0.15 seconds.
        GetComponent<Animator>().enabled=false;
        transform.DOLocalMoveX(Random.Range(0.1f,0.5f), 0.15f);
    }
    public void ActiveTap()
    {
        Biscuit.ActiveTap = true;
    }
    public void DropSugar()
    {
        GameObject.Find("sax").GetComponent<Animator>().Play("saxar");
        Debug.Log("sssssssss");
    }
    public void flourBiscuit()
    {
        // The first call plays idle and then flourBiscuit half a second later. Every later call
        // sets Biscuit.ActiveTap instead.
        if (IsEndFlour == true)
        {
            GetComponent<Animator>().Play("idle");
            DOVirtual.DelayedCall(0.5f, delegate ()
            {
                GetComponent<Animator>().Play("flourBiscuit");
            });
            IsEndFlour = false;
        }
        else
        {
            ActiveTap();
        }

        

    }
    public void Soda()
    {
        Biscuit.Instance.SodaEffect.SetActive(true);
    }
    public void EndLime()
    {
        Biscuit.Instance.Mixer.Play("upgrademixer"); 
    }
    public void EndUpgradeMixer()
    {
        // The stage is set to mixingdough before the tap is enabled.
        Biscuit.Instance.Action = Biscuit.Stage.mixingdough;
        ActiveTap();
        
    }
    public void DoughMix()
    {
        Destroy(GameObject.FindWithTag("flour"));
        Biscuit.Instance.Miska.Play("miskamixing");
    }
    public void IceBoxCloseDoor()
    {
        Biscuit.Instance.Icebox.Play("icedoorclose");
		// After one second, the icebox animator is disabled, and the timer scales and moves into
		// place over 2 seconds.
		DOVirtual.DelayedCall(1.0f, delegate()
		{
			Biscuit.Instance.Icebox.enabled=false;
			Biscuit.Instance.Timer.transform.DOScale(new Vector3(0.65f,0.61f),2.0f);
			Biscuit.Instance.Timer.transform.DOLocalMove(new Vector3(-4.13f,0.592f),2.0f);
		});
    }
}
