/*
 * Shows one beast at a time, lets the player page from beast 1 up to the number of templates, and
 * switches between a preview of a beast other than the data center's current one and a full view
 * with current and next-level stats and five soul slots. Opening requests beast data, and each
 * data callback refreshes the view, plays the soul-change effect for the slot recorded by
 * OnSoulChanged, and plays the activation animation when a new beast was activated. Two texture
 * controls take turns: the incoming picture goes into otherBeastTexture, an animation runs between
 * the two, and then they swap roles.
 */
using Ixdavel.QSetting;
using FengBao_StaticData;
using UnityEngine;


public class GodBeastPanel : UIPanelCtrlBase
{
    public GameObject beastInfoGroup;
    public GameObject equipSoulGroup;
    public BeastIconCtrl topLeftBeastInfo;
    public GameObject topLeftTitle;

    //图鉴
    public UILabel curBeastNameLabel;
    public UILabel curDamageAdditionLabel;
    public UILabel curDamageReductionLabel;
    public GameObject curInactiveTip;
    public UILabel nextBeastNameLabel;
    public UILabel nextDamageAdditionLabel;
    public UILabel nextDamageReductionLabel;
    public GameObject nextMaxLv;
    public BeastIconCtrl nextLvBeastIcon;
    //套装
    public GodBeastEquipSoulCtrl[] soulCtrlArray;
    public UIParticleEffect soulChangeEffect;
    //切换
    public UITextureCtrl beastTexture1;
    public UITextureCtrl beastTexture2;
    public UILabel upgradeTipLabel;
    public GameObject nextBtn;
    public GameObject prevBtn;
    public GameObject compoundBtn;
    public BeastChangeAnimation beastChangeAnima;
    public BeastActiveAnimation beastActiveAnima;
    //预览
    public GameObject prvwGroup;
    public UILabel prvwDamageAdditonLabel;
    public UILabel prvwDamageReductionLabel;

    public GameObject inputRejectMask;

    public UIParticleEffectList beastEffectPlayer;

    public GodBeastLineEffect lineEffect;

    /// <summary>
    /// curBeastID is the beast being viewed, which can differ from GodBeastDataCenter.curBeastID
    /// while browsing; lastBeastID is reset on open to the template count and caps the next button.
    /// </summary>
    private int curBeastID = 1;
    private int lastBeastID = 10;
    private UITextureCtrl _curBeasTexture;
    /// <summary>
    /// Until a texture is assigned, beastTexture1 counts as the shown one.
    /// </summary>
    private UITextureCtrl curBeastTexture
    {
        get
        {
            if (_curBeasTexture == null)
                return beastTexture1;
            return _curBeasTexture;
        }
        set { _curBeasTexture = value; }
    }

    private UITextureCtrl otherBeastTexture
    {
        // Always returns the member of the pair that is not current; for example, if beastTexture2
        // is current, this gives beastTexture1.
        get
        {
            if (_curBeasTexture == null)
                return beastTexture2;
            return _curBeasTexture == beastTexture1 ? beastTexture2 : beastTexture1;
        }
    }

    /// <summary>
    /// True only while _OnOpen runs, so beast data callbacks that arrive during opening are
    /// ignored.
    /// </summary>
    private bool isInOnOpen;
    /// <summary>
    /// 1-based slot of a pending soul change whose effect plays on the next data callback; 0 means
    /// none.
    /// </summary>
    private int soulChangedPos;

    /// <summary>
    /// The template count and current id are read before SetData, which depends on both; the
    /// activation flag is cleared afterwards so an activation recorded before opening does not
    /// replay the animation on resume or in the callback.
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {
        isInOnOpen = true;
        soulChangedPos = 0;

        FlagCGMessage.CG_Get_PetList(true);
        GodBeastDataCenter.CreateDebugData();
        lastBeastID = SacredTemplateVODataCenter.instance.array.Length;
        curBeastID = GodBeastDataCenter.curBeastID;
        SetData();
        SetTopLeftCtrl();
        DynamicDataCenter.RequestData(EmDataType.BeastData, OnBeastDataReceived, forceRefresh : true);

        GodBeastDataCenter.isNewBeastActived = false;

        lineEffect.enabled = true;
        isInOnOpen = false;
    }

    /// <summary>
    /// Unregisters the callback that RequestData added in _OnOpen.
    /// </summary>
    protected override void _OnClose()
    {
        if (beastTexture1 != null)
            beastTexture1.ReleaseTexture();
        if (beastTexture2 != null)
            beastTexture2.ReleaseTexture();
        if (lineEffect != null)
            lineEffect.enabled = false;
        DynamicDataCenter.RemoveCallBack(EmDataType.BeastData, OnBeastDataReceived);
    }

    protected override void _OnPause()
    {
    }
	
    protected override void _OnResume()
    {
        if (GodBeastDataCenter.isNewBeastActived)
        {
            GodBeastDataCenter.isNewBeastActived = false;
            OnNewBeastActived();
        }
        SetData();
    }

    public void OnBeastDataReceived(params object[] args)
    {
        if (isInOnOpen)
            return;
        
        // The activation animation runs only when MUtils.IsActive reports this panel's transform
        // active; otherwise the flag stays set for _OnResume.
        if (GodBeastDataCenter.isNewBeastActived && MUtils.IsActive(transform))
        {
            GodBeastDataCenter.isNewBeastActived = false;
            OnNewBeastActived();
        }

        if (soulChangedPos > 0)
        {
            // Converts the 1-based slot to an array index, so slot 3 uses soulCtrlArray[2].
            soulChangeEffect.transform.position = soulCtrlArray[soulChangedPos - 1].transform.position;
            soulChangeEffect.Play();
            soulChangedPos = 0;
        }

        SetData();
        SetTopLeftCtrl();
    }

    public void OnNewBeastActived()
    {
        // The view jumps to the newly current beast, even if the player was browsing another one.
        curBeastID = GodBeastDataCenter.curBeastID;

        SacredTemplateVO templateVO = SacredTemplateVODataCenter.GetTemplateVO(curBeastID);
        string beastNameString = string.Format("{0}{1}[-]"
            , MUtils.GetItemQualityColor(templateVO.grade), StormLocalization.Get(templateVO.sacredNameID));

        UIPopTipsManager.PopText(string.Format(StormLocalization.Get("GodBeast_BeastChanged"), beastNameString));

        // The animation plays only when the new id is above the previously activated one;
        // otherwise only the tip text appears. The input mask stays up until
        // OnBeastActiveAnimationPlayFinished hides it.
        if (curBeastID > GodBeastDataCenter.preActivedBeastID)
        {
            otherBeastTexture.SetTexture(templateVO.picture);
            Vector3 pos = otherBeastTexture.transform.localPosition;
            pos.x = 0;
            otherBeastTexture.transform.localPosition = pos;
            SetTextureGray(otherBeastTexture, false);
            beastActiveAnima.Play(OnBeastActiveAnimationPlayFinished, curBeastTexture.uiTexture, otherBeastTexture.uiTexture);
            inputRejectMask.SetActive(true);
            curBeastTexture = otherBeastTexture;
            beastEffectPlayer.Stop();
        }

    }

    /// <summary>
    /// A viewed id that differs from the data center's current id gives the preview layout; an
    /// equal id gives full stats and soul slots. Prev and next buttons are refreshed only in the
    /// second case, since the click handlers set them themselves.
    /// </summary>
    public void SetData()
    {
        if (curBeastID != GodBeastDataCenter.curBeastID)
        {
            beastInfoGroup.SetActive(false);
            equipSoulGroup.SetActive(false);
            compoundBtn.SetActive(false);
            prvwGroup.SetActive(true);
            SacredTemplateVO templateVO = SacredTemplateVODataCenter.GetTemplateVO(curBeastID, false);
            string beastNameString = string.Format("{0}{1}[-]"
                , MUtils.GetItemQualityColor(templateVO.grade), StormLocalization.Get(templateVO.sacredNameID));

            upgradeTipLabel.text = string.Format(StormLocalization.Get("GodBeast_UpgradeTip2"), templateVO.unlock, beastNameString);
            curBeastTexture.SetTexture(templateVO.picture);
            // Beasts above the current one are grayed: viewing 5 while the current is 3 gives
            // gray, viewing 2 gives color.
            SetTextureGray(curBeastTexture, curBeastID > GodBeastDataCenter.curBeastID);
            // Property values are divided by 100 and shown with up to two decimals, so 1250
            // becomes "12.5%".
            prvwDamageAdditonLabel.text = string.Format("{0:0.##}%", templateVO.propertyValue1 / 100f);
            prvwDamageReductionLabel.text = string.Format("{0:0.##}%", templateVO.propertyValue2 / 100f);
            beastEffectPlayer.Stop();
        }
        else
        {
            beastInfoGroup.SetActive(true);
            equipSoulGroup.SetActive(true);
            compoundBtn.SetActive(true);
            prvwGroup.SetActive(false);

            SacredTemplateVO templateVO = null;
            SacredTemplateVO nextTemplateVO = null;

            templateVO = SacredTemplateVODataCenter.GetTemplateVO(curBeastID);
            if (GodBeastDataCenter.isCurBeastActive)
            {
                // When the current beast is active, the next entry is the following id; when that
                // lookup returns null, the max-level marker shows instead.
                nextTemplateVO = SacredTemplateVODataCenter.GetTemplateVO(curBeastID + 1, false);
                curBeastNameLabel.text = string.Format("{0}{1}[-]"
                    , MUtils.GetItemQualityColor(templateVO.grade), StormLocalization.Get(templateVO.sacredNameID));
                curDamageAdditionLabel.transform.parent.gameObject.SetActive(true);
                curDamageReductionLabel.transform.parent.gameObject.SetActive(true);
                curDamageAdditionLabel.text = string.Format("{0:0.##}%", templateVO.propertyValue1 / 100f);
                curDamageReductionLabel.text = string.Format("{0:0.##}%", templateVO.propertyValue2 / 100f);
                curInactiveTip.gameObject.SetActive(false);
                SetTextureGray(curBeastTexture, false);
                // While a change or activation animation plays, its finish callback starts the
                // effect instead.
                if (!(beastActiveAnima.isPlaying || beastChangeAnima.isPlaying))
                {
                    PlayBeastEffect();
                }
            }
            else
            {
                // An inactive beast shows its own template as the next target to unlock.
                nextTemplateVO = templateVO;
                curBeastNameLabel.text = StormLocalization.Get("RankingNoClub");
                curDamageAdditionLabel.transform.parent.gameObject.SetActive(false);
                curDamageReductionLabel.transform.parent.gameObject.SetActive(false);
                curInactiveTip.gameObject.SetActive(true);
                SetTextureGray(curBeastTexture, true);
                beastEffectPlayer.Stop();
            }

            curBeastTexture.SetTexture(templateVO.picture);

            if (nextTemplateVO != null)
            {
                nextBeastNameLabel.transform.parent.gameObject.SetActive(true);
                nextDamageAdditionLabel.transform.parent.gameObject.SetActive(true);
                nextDamageReductionLabel.transform.parent.gameObject.SetActive(true);
                nextBeastNameLabel.text = string.Format("{0}{1}[-]"
                , MUtils.GetItemQualityColor(nextTemplateVO.grade), StormLocalization.Get(nextTemplateVO.sacredNameID));
                nextDamageAdditionLabel.text = string.Format("{0:0.##}%", nextTemplateVO.propertyValue1 / 100f);
                nextDamageReductionLabel.text = string.Format("{0:0.##}%", nextTemplateVO.propertyValue2 / 100f);
                nextMaxLv.SetActive(false);
                nextLvBeastIcon.SetIcon(nextTemplateVO.headIcon, nextTemplateVO.grade, null, nextTemplateVO.sacredLevel, 0);
                nextLvBeastIcon.gameObject.SetActive(true);
                upgradeTipLabel.text = GodBeastDataCenter.isCurBeastActive ? 
                    string.Format(StormLocalization.Get("GodBeast_UpgradeTip2"), nextTemplateVO.unlock, nextBeastNameLabel.text)
                    : string.Empty;

            }
            else
            {
                nextBeastNameLabel.transform.parent.gameObject.SetActive(false);
                nextDamageAdditionLabel.transform.parent.gameObject.SetActive(false);
                nextDamageReductionLabel.transform.parent.gameObject.SetActive(false);
                nextMaxLv.SetActive(true);
                nextLvBeastIcon.gameObject.SetActive(false);
                upgradeTipLabel.text = string.Empty;
            }


            Pet curData = GodBeastDataCenter.beastData;

            // Each of the five slots gets its matching flag id and its 1-based position.
            soulCtrlArray[0].SetData(curData.flagid1, 1);
            soulCtrlArray[1].SetData(curData.flagid2, 2);
            soulCtrlArray[2].SetData(curData.flagid3, 3);
            soulCtrlArray[3].SetData(curData.flagid4, 4);
            soulCtrlArray[4].SetData(curData.flagid5, 5);

            prevBtn.SetActive(curBeastID > 1);
            nextBtn.SetActive(curBeastID < lastBeastID);

        }
    }
	
    void SetTopLeftCtrl()
    {
        if (GodBeastDataCenter.isCurBeastActive)
        {
            topLeftBeastInfo.gameObject.SetActive(true);
            topLeftBeastInfo.SetIcon(GodBeastDataCenter.beastData);
            topLeftTitle.SetActive(false);
        }
        else
        {
            topLeftBeastInfo.gameObject.SetActive(false);
            topLeftTitle.SetActive(true);
        }
    }
	
    void SetTextureGray(UITextureCtrl tex, bool gray)
    {
        // The material's _IsGray float is set to 1 for gray and 0 otherwise.
        tex.uiTexture.material.SetFloat("_IsGray", gray ? 1 : 0);
    }

    void PlayBeastEffect()
    {
        beastEffectPlayer.Init(curBeastID);
        beastEffectPlayer.Play();
        // The layer widget is set to the texture now shown, so the effect follows the beast
        // picture.
        beastEffectPlayer.layerWidget = curBeastTexture.uiTexture;
        beastEffectPlayer.UpdateLayerWidget();
    }

    public void OnHelpBtnClicked()
    {
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", StormLocalization.Get("GodBeast_Help"));
    }

    public void OnCompoundBtnClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("CompoundBeastSoulPanel");
    }

    public void OnPreBtnClicked()
    {
        // Input is ignored at the first beast or while the change animation refuses to be
        // interrupted.
        if (curBeastID <= 1)
            return;

        if(!beastChangeAnima.CouldInterrupt())
            return;

        curBeastID--;
        if (curBeastID == 1)
        {
            prevBtn.SetActive(false);
        }
        if (!nextBtn.activeSelf)
        {
            nextBtn.SetActive(true);
        }
        // Direction 1 is passed when stepping back, and SetData then fills the texture that has
        // just become current.
        OnBeastChanged(curBeastID + 1, 1);
        SetData();
    }

    public void OnNextBtnClicked()
    {
        if (curBeastID >= lastBeastID)
            return;

        if(!beastChangeAnima.CouldInterrupt())
            return;

        curBeastID++;
        if (!prevBtn.activeSelf)
        {
            prevBtn.SetActive(true);
        }
        if (curBeastID == lastBeastID)
        {
            nextBtn.SetActive(false);
        }
        // Direction -1 is passed when stepping forward.
        OnBeastChanged(curBeastID - 1, -1);
        SetData();
    }

    public void OnBeastChanged(int prevBeastID, int direction)
    {
        SacredTemplateVO templateVO = SacredTemplateVODataCenter.GetTemplateVO(curBeastID);
        // Loads the newly viewed picture into the hidden texture before animating it in, then
        // swaps so later updates go to the shown one.
        otherBeastTexture.SetTexture(templateVO.picture);
        beastChangeAnima.Play(OnBeastChangeAnimationPlayFinished, curBeastTexture.uiTexture
                                                                , otherBeastTexture.uiTexture
                                                                , direction);
        curBeastTexture = otherBeastTexture;
        beastEffectPlayer.Stop();
    }

    public void OnSoulChanged(int pos)
    {
        // Only records the slot; OnBeastDataReceived plays the effect once fresh data arrives.
        soulChangedPos = pos;
    }

    public void OnBeastChangeAnimationPlayFinished()
    {
        // The effect plays only for beasts below the current one, or the current one when it is
        // active: with current 4 inactive, viewing 4 gives no effect, viewing 3 does.
        if (curBeastID < GodBeastDataCenter.curBeastID || (curBeastID == GodBeastDataCenter.curBeastID && GodBeastDataCenter.isCurBeastActive))
        {
            PlayBeastEffect();
        }
    }

    public void OnBeastActiveAnimationPlayFinished()
    {
        if (curBeastID < GodBeastDataCenter.curBeastID 
            || (curBeastID == GodBeastDataCenter.curBeastID && GodBeastDataCenter.isCurBeastActive))
        {
            PlayBeastEffect();
        }
        // Hiding the mask re-enables input that was blocked when the activation animation started.
        inputRejectMask.SetActive(false);
    }


}
