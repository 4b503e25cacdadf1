/*
 * Drives one experience-item button on the hero strengthen page. A short tap uses one item.
 * Holding keeps using one every TRIGGER_DURATION seconds until release or BreakAdding. SetData
 * lazily runs Init once to work out how much experience one item gives. UseItem asks the
 * strengthen page to consume the item and plays the fly animation only if that succeeds.
 */
using UnityEngine;
using CyvaRel.ResourceManager;
using Games.LogicObj;
using Games.Asset;

public class ExpItemCtrl : MonoBehaviour
{
    public const float CLICK_ThRESHOLD = 0.2f;			// 判定长按的阀值
    public const float TRIGGER_DURATION = 0.333f;		// 长按时触发间隔

    /// <summary>
    /// The enum value is used directly as the item template id when looking up experience.
    /// </summary>
    public ExpItemName itemName = ExpItemName.Ginseng;
    public UILabel itemCount;
    public MoveToTargetAnimation anima;
    public HeroInfoPanelStrengthenPage strengthenPage;  // 武将面板界面

    public UIParticleEffect itemMoveEffect;             // 动画
    [HideInInspector]
    public int itemExp;
    [HideInInspector]
    public int ctrlIndex;
    [HideInInspector]
    public int bagCount;
    [HideInInspector]
    public int curCount;

    bool isInited = false;				// 是否经过初始化
    bool isItemPressed = false;			// 是否被按下
    float pressTime = -1;				// 按下时间
    float preTriggerTime = 0;			// 前一次长按触发的时间

    /// <summary>
    /// Repeats need both the hold threshold and the interval to have passed. For a press at t=10.0,
    /// the first repeat fires at about 10.333, the next at about 10.666.
    /// </summary>
    void Update()
    {
        if (isItemPressed
            && Time.time - pressTime > CLICK_ThRESHOLD
            && Time.time - preTriggerTime >= TRIGGER_DURATION)
        {
            UseItem();
            preTriggerTime = Time.time;
        }
    }

    void Init()
    {
        // Only template items read experience from their gift template. HeroExp is counted as 1
        // per use. If either template lookup fails, itemExp keeps its previous value, 0 by
        // default.
        if (itemName != ExpItemName.HeroExp)
        {
            ItemTemplateVO itemTmpl = ItemTemplateVODataCenter.GetTemplateVO((int)itemName, true);
            if (itemTmpl != null)
            {
                giftTemplateVO giftTmpl = giftTemplateVODataCenter.GetTemplateVO(itemTmpl.useID, true);
                if (giftTmpl != null)
                {
                    itemExp = (int)giftTmpl.number1;
                }
            }
        }
        else
        {
            itemExp = 1;
        }
    }

    public void SetData(int count)
    {
        if (!isInited)
        {
            Init();
            isInited = true;
        }
        itemCount.text = count.ToString();
    }

    /// <summary>
    /// 使用经验物品
    /// </summary>
    /// <returns></returns>
    private void UseItem()
    {
        //戳后才播动画
        if (strengthenPage.UseItem(this, 1))
        {
            anima.Play();

            // Parenting the effect to the moving object and zeroing its position makes it travel
            // with the animation.
            itemMoveEffect.transform.parent = anima.moveObject;
            itemMoveEffect.transform.localPosition = Vector3.zero;
            itemMoveEffect.gameObject.SetActive(true);
            itemMoveEffect.Play();
        }
    }

    // Press开始时
    public void BreakAdding()
    {
        isItemPressed = false;
    }

    // Press的OnPress回调
    public void OnItemPress()
    {
        isItemPressed = true;
        pressTime = Time.time;
        // Starting the repeat timer at the press time delays the first repeat by a full
        // TRIGGER_DURATION.
        preTriggerTime = pressTime;
    }

    // Press的OnRelease回调
    public void OnItemRelease()
    {
        isItemPressed = false;
        // A release within 0.2 s counts as a tap and uses one item. Longer holds were already
        // served by Update, so nothing more is used.
        if (Time.time - pressTime <= CLICK_ThRESHOLD)
        {
            UseItem();
        }
    }

    // Press的OnClick回调
    public void OnItemClicked()
    {
    }
}
public enum ExpItemName
{
    Ginseng = 8,
    GoldKey = 9,
    HeroExp = 165
}
