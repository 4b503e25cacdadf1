/*
 * Plays the reveal of a newly composed hero. ShowHero starts the card effect, whose callback shows
 * the hero card and model. A scheduled step then slides card and effect 160 units left, and the
 * tween's end shows hero info and function buttons. Opening records the starting positions and
 * hides everything, and closing restores both positions and releases the display model.
 */
using UnityEngine;

public class UIHeroComposePanel : UIPanelCtrlBase
{
    private const string ScheduleKey_Exit = "Schedule_Compose_Exit";
    public UIParticleEffect getCardEffect;
    public UIParticleEffect rarePartcleGo;

    public GameObject heroGo;
    public UIRecruitResultHeroInfo resultHeroInfo;
    public GameObject funcGo;

    private Vector3 heroPerPos;
    private Vector3 heroPos;
    private Vector3 effectPerPos;
    private Vector3 effctPos;

    private HeroData curShowHero;
    private const float GetCardEffectTime = 2.30f;//拿到卡牌特效时间
    private const float ShowCardTime = 1f;//展示卡牌并解锁按钮时间


    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();
        //初始化用值
        heroPerPos = heroGo.transform.localPosition;
        // The slide target is the start moved 160 units left on x, so a start x of 0 ends at -160.
        heroPos = new Vector3(heroPerPos.x - 160, heroPerPos.y, heroPerPos.z);

        effectPerPos = getCardEffect.transform.localPosition;
        effctPos = new Vector3(effectPerPos.x - 160, effectPerPos.y, effectPerPos.z);

        Init();
    }
    protected override void _OnClose()
    {
        base._OnClose();

        // Restoring positions makes the next open start from the unmoved layout.
        heroGo.transform.localPosition = heroPerPos;
        getCardEffect.gameObject.transform.localPosition = effectPerPos;

        DisplayModelManager.Release();
    }


    private void Init()
    {

        heroPerPos = heroGo.transform.localPosition;
        heroPos = new Vector3(heroPerPos.x - 160, heroPerPos.y, heroPerPos.z);

        effectPerPos = getCardEffect.transform.localPosition;
        effctPos = new Vector3(effectPerPos.x - 160, effectPerPos.y, effectPerPos.z);

        heroGo.SetActive(false);
        funcGo.SetActive(false);

        getCardEffect.Stop(false);
        getCardEffect.gameObject.SetActive(false);

        resultHeroInfo.gameObject.SetActive(false);
    }

    public void ShowHero(HeroData heroData)
    {
        ShowRareHero(heroData);
    }


    private void ShowRareHero(HeroData heroData)
    {
        TDDebug.LogUI("ShowRareHero " + Time.time);

        getCardEffect.gameObject.SetActive(true);
        // ShowCardTime is passed with ShowRareHeroCard as the callback that continues the reveal.
        getCardEffect.Play(ShowCardTime, ShowRareHeroCard);
        
        curShowHero = heroData;
    }

    private void ShowRareHeroCard()
    {
        // MoveHeroLeft is scheduled (2.30 - 1) * 1000 = 1300 ms later, covering the rest of the
        // card effect time.
        TimerSchedule.GetInstance().AddSchedule("UIHeroComposePanel_ShowRareHeroCard_MoveHeroLeft", MoveHeroLeft, (int)((GetCardEffectTime - ShowCardTime) * 1000));

        heroGo.SetActive(true);
        // Starts transparent and fades to full alpha over 0.2 s.
        heroGo.GetComponent<UIPanel>().alpha = 0;
        TweenAlpha.Begin(heroGo, 0.2f, 1);
        UIRecruitShowHero base2D = heroGo.GetComponent<UIRecruitShowHero>();
        base2D.SetData(curShowHero, false);
        DisplayModelManager.ShowBackground(3);
        DisplayModelManager.ShowModel(curShowHero.heroTmpl.model, false, string.Empty, false);
    }

    private void MoveHeroLeft()
    {
       
        TweenPosition.Begin(heroGo, 0.3f, heroPos).SetOnFinished(ShowHeroInfo);
        TweenPosition.Begin(getCardEffect.gameObject, 0.3f, effctPos);
        
    }

    private void ShowHeroInfo()
    {
        // Returns early if no hero has been set.
        if (curShowHero == null)
        {
            return;
        }
        resultHeroInfo.gameObject.SetActive(true);
        resultHeroInfo.SetInfo(curShowHero.heroTmpl.heroID);

        funcGo.SetActive(true);

    }

}
