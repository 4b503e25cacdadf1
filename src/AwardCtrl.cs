/*
 * Shows one reward item icon and handles its click and its fly-to-bag animation. It can be filled
 * three ways: SetData from a raw type and id, or SetRewardData from a LotteryRewardInfo or a
 * RewardData. Each way looks up a CommonItemInfoBundle and pushes it into the UIIconCtrl found
 * lazily on the same GameObject through IconCtrl. The stored reward records and the two optional
 * callbacks together decide what OnClick does.
 */
using UnityEngine;

public class AwardCtrl : MonoBehaviour
{
    private UIIconCtrl iconCtrl;
    private RewardData rewardData;
    private LotteryRewardInfo lotteryRewardData;
    private int curitemType;
    private int curitemId;
    private int curitemCount;
    public MoveToTargetAnimation anima;
    public UIImageCtrl moveImg;
    public UIParticleEffect ImportantEffect;
    /// <summary>
    /// Parameterless callback; when set, it is called by OnClick instead of the item tips.
    /// </summary>
    private CommonDefine.voidfunc onClickFunc;
    /// <summary>
    /// Callback that receives the stored RewardData; OnClick calls it only when a RewardData has
    /// been set.
    /// </summary>
    private ClickFunc dataClickFunc;

    private void Awake()
    {
    }

    public void OnClick()
    {
        // With no callback set, a click shows the item tips for whichever reward record is stored;
        // if both records are set, both tips are requested.
        if ((this.onClickFunc == null) && (this.dataClickFunc == null))
        {
            if (this.rewardData != null)
            {
                MUtils.ShowItemPoptips(this.rewardData.rewardKind, this.rewardData.rewardId, base.transform);
            }
            if (this.lotteryRewardData != null)
            {
                MUtils.ShowItemPoptips(this.lotteryRewardData.itemType, this.lotteryRewardData.itemId, base.transform);
            }
        }
        else
        {
            if (this.onClickFunc != null)
            {
                this.onClickFunc();
            }
            // A callback being set suppresses the tips even when dataClickFunc cannot run, e.g. an
            // item filled only from a LotteryRewardInfo.
            if ((this.dataClickFunc != null) && (this.rewardData != null))
            {
                this.dataClickFunc(this.rewardData);
            }
        }
    }

    public void PlayItemIntoBagAnimation()
    {
        // The main city bag button becomes the target only when none is assigned; once set, it is
        // kept for later plays.
        if (this.anima.target == null)
        {
            this.anima.target = MainCityUIPanel.instance.btnBag.transform;
        }
        // The animation plays only when a target, a moving object and moveImg are all present.
        if (((this.anima.target != null) && (this.anima.moveObject != null)) && (this.moveImg != null))
        {
            this.anima.Play();
        }
    }

    public void SetData(int itemType, int itemId, int itemCount = 0, bool isShowItemName = true)
    {
        this.curitemType = itemType;
        this.curitemId = itemId;
        this.curitemCount = itemCount;
        CommonItemInfoBundle commonItemInfo = MaterialOriginPanel.GetCommonItemInfo(this.curitemType, this.curitemId, false);
        this.IconCtrl.SetInfoWithJudge(commonItemInfo);
        // The check goes through the IconCtrl property, which fills the iconCtrl field, so the
        // next line can use the field directly.
        if (this.IconCtrl.lblName != null)
        {
            this.iconCtrl.lblName.gameObject.SetActive(isShowItemName);
        }
        if (this.moveImg != null)
        {
            this.moveImg.SetImage(commonItemInfo.iconID);
        }
        this.ImportantEffect.Stop(false);
    }

    public void SetOnClickFunc(ClickFunc func)
    {
        this.dataClickFunc = func;
    }

    public void SetOnClickFunc(CommonDefine.voidfunc func)
    {
        this.onClickFunc = func;
    }

    public void SetRewardData(LotteryRewardInfo reward, bool isShowItemName = true)
    {
        this.lotteryRewardData = reward;
        if (this.lotteryRewardData != null)
        {
            CommonItemInfoBundle commonItemInfo = MaterialOriginPanel.GetCommonItemInfo(this.lotteryRewardData.itemType, this.lotteryRewardData.itemId, false);
            // The bundle's ownCount is replaced by the reward amount, so the icon shows the
            // quantity won.
            commonItemInfo.ownCount = reward.itemCount;
            this.IconCtrl.SetInfoWithJudge(commonItemInfo);
            if (this.IconCtrl.lblName != null)
            {
                this.iconCtrl.lblName.gameObject.SetActive(isShowItemName);
            }
            if (this.moveImg != null)
            {
                this.moveImg.SetImage(commonItemInfo.iconID);
            }
            if (this.ImportantEffect != null)
            {
                // An isMessage value of 1 plays the highlight effect; any other value stops it.
                if (reward.isMessage == 1)
                {
                    this.ImportantEffect.Play();
                }
                else
                {
                    this.ImportantEffect.Stop(false);
                }
            }
        }
        else
        {
            // A null reward hides the whole object; a later call with a reward does not show it
            // again.
            base.gameObject.SetActive(false);
        }
    }

    public void SetRewardData(RewardData reward, bool isShowItemName = true)
    {
        this.rewardData = reward;
        if (reward != null)
        {
            CommonItemInfoBundle commonItemInfo = MaterialOriginPanel.GetCommonItemInfo(this.rewardData.rewardKind, this.rewardData.rewardId, false);
            commonItemInfo.ownCount = reward.rewardCount;
            this.IconCtrl.SetInfoWithJudge(commonItemInfo);
            if (this.IconCtrl.lblName != null)
            {
                this.iconCtrl.lblName.gameObject.SetActive(isShowItemName);
            }
            if (this.moveImg != null)
            {
                this.moveImg.SetImage(commonItemInfo.iconID);
            }
        }
        else
        {
            base.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Looks up UIIconCtrl on this GameObject on first use and caches it.
    /// </summary>
    public UIIconCtrl IconCtrl
    {
        get
        {
            if (this.iconCtrl == null)
            {
                this.iconCtrl = base.gameObject.GetComponent<UIIconCtrl>();
            }
            return this.iconCtrl;
        }
    }

    public delegate void ClickFunc(RewardData data);
}
