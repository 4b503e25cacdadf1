/*
 * Controls the chapter map view through a static instance that is set in Awake and cleared in
 * OnDestroy. FbLevelMark.Open calls InitNewLevel and then LinkItemMark. InitNewLevel loads a
 * background texture for the chapter and mode and refreshes the three tab button sprites.
 * LinkItemMark pairs the map's items with the marks by index. The tab buttons switch mode through
 * UIFbLevelPanel when their function is unlocked, and otherwise show the function's click tip.
 * OnOpen and OnClose toggle taskObj.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

[ExecuteInEditMode]
public class FbLevelMap : MonoBehaviour
{
    public const string SPR_TO_NIGHTMARE_NORMAL = "button_emeng_no";
    public const string SPR_TO_NIGHTMARE_NOTOPEN = "button_emeng_b";
    public const string SPR_TO_NIGHTMARE_SELECT = "button_emeng_select";
    public const string SPR_TO_NORMAL_NORMAL = "button_putong_no";
    public const string SPR_TO_NORMAL_SELECT = "button_putong_select";
    public const string SPR_TO_SPECIAL_NORMAL = "button_jingying_no";
    public const string SPR_TO_SPECIAL_NOTOPEN = "button_putong_b";
    public const string SPR_TO_SPECIAL_SELECT = "button_jingying_select";
    /// <summary>
    /// Background IDs are a base plus chapterID, so nightmare chapter 3 asks for 9220003.
    /// </summary>
    public const int TEXTURE_NIGHTMARE_BG_ID = 9220000;
    public const int TEXTURE_NORMAL_SPECIAL_BG_ID = 9210000;
    public UITextureCtrl textureBgCtrl;
    public UISprite btnGoToNormal;
    public UISprite btnGoToSpecial;
    public UISprite btnGoToNightmare;
    public UIParticleEffect specialBtnOpenEffect;
    [HideInInspector]
    public GameObject lblNumber;
    [HideInInspector]
    public GameObject lblName;
    public int chapterID;
    public FbLevelNormalItem[] levelNormalItems;
    public GameObject taskObj;
    public static FbLevelMap instance;

    private void Awake()
    {
        instance = this;
    }

    public void InitNewLevel(int chapterID, bool isElite, bool isNightmare)
    {
        this.chapterID = chapterID;
        if (instance.textureBgCtrl != null)
        {
            if (isNightmare)
            {
                // If the chapter-specific texture cannot be set, the mode's base texture is used
                // instead.
                if (!this.textureBgCtrl.SetTexture(TEXTURE_NIGHTMARE_BG_ID + chapterID))
                {
                    this.textureBgCtrl.SetTexture(TEXTURE_NIGHTMARE_BG_ID);
                }
            }
            else if (!this.textureBgCtrl.SetTexture(TEXTURE_NORMAL_SPECIAL_BG_ID + chapterID))
            {
                this.textureBgCtrl.SetTexture(TEXTURE_NORMAL_SPECIAL_BG_ID);
            }
        }
        this.SetSelectedEffect(isElite, isNightmare);
    }

    /// <summary>
    /// Items beyond the number of marks are hidden, and marks beyond the number of items are
    /// ignored.
    /// </summary>
    public void LinkItemMark(FbLevelItemMark[] itemMarks)
    {
        for (int i = 0; i < this.levelNormalItems.Length; i++)
        {
            if (i < itemMarks.Length)
            {
                this.levelNormalItems[i].LinkMark(itemMarks[i]);
            }
            else
            {
                this.levelNormalItems[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Unlinks every item; FbLevelMark.Close calls this before it clears the marks' item
    /// references.
    /// </summary>
    public void ClearLinkMark()
    {
        FbLevelNormalItem[] levelNormalItems = this.levelNormalItems;
        for (int i = 0; i < levelNormalItems.Length; i++)
        {
            levelNormalItems[i].LinkMark(null);
        }
    }

    public void OnBtnGoToNightmareClicked()
    {
        // Tab 3 is nightmare, 1 is normal and 2 is elite; clicking the tab that is already
        // selected does nothing. Nightmare also needs a maxHardWave above 0, not just the unlocked
        // function.
        if (UIFbLevelPanel.instance.curSelectedTab != 3)
        {
            if (RoleDataCenter.IsFunctionOpened(0x47) && (RoleDataCenter.roleInfoData.roleWarBean.maxHardWave > 0))
            {
                this.SetSelectedEffect(false, true);
                UIFbLevelPanel.instance.OnGotoNightmare();
            }
            else
            {
                NewFunctionTemplateVO templateVO = NewFunctionTemplateVODataCenter.GetTemplateVO(0x47, true);
                MUtils.ShowNotice(StormLocalization.Get(templateVO.clickTips), null, null);
            }
        }
    }

    /// <summary>
    /// Normal mode has no unlock check.
    /// </summary>
    public void OnBtnGoToNormalClicked()
    {
        if (UIFbLevelPanel.instance.curSelectedTab != 1)
        {
            this.SetSelectedEffect(false, false);
            UIFbLevelPanel.instance.OnGotoNormal();
        }
    }

    public void OnBtnGoToSpecialClicked()
    {
        // Elite mode needs only function 0x2a to be open; the sprites are updated before the panel
        // switches.
        if (UIFbLevelPanel.instance.curSelectedTab != 2)
        {
            if (RoleDataCenter.IsFunctionOpened(0x2a))
            {
                this.SetSelectedEffect(true, false);
                UIFbLevelPanel.instance.OnGotoSpecial();
            }
            else
            {
                NewFunctionTemplateVO templateVO = NewFunctionTemplateVODataCenter.GetTemplateVO(0x2a, true);
                MUtils.ShowNotice(StormLocalization.Get(templateVO.clickTips), null, null);
            }
        }
    }

    public void OnClose()
    {
        if (this.taskObj != null)
        {
            this.taskObj.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Because of ExecuteInEditMode, the path is also drawn in green in the editor.
    /// </summary>
    private void OnDrawGizmos()
    {
        PathUtil.DrawPathGizmos(Color.green);
    }

    public void OnOpen()
    {
        if (this.taskObj != null)
        {
            this.taskObj.SetActive(true);
        }
    }

    /// <summary>
    /// Moves the effect to the world position of trans and plays it; nothing happens when no effect
    /// is assigned.
    /// </summary>
    public void PlayOpenEffect(Transform trans)
    {
        if (null != specialBtnOpenEffect)
        {
            this.specialBtnOpenEffect.transform.position = trans.position;
            this.specialBtnOpenEffect.Play();
        }
    }

    /// <summary>
    /// The elite button shows its active sprite when function 0x2a is open, or when the role's
    /// level has reached the template's functionShowLv (if that is above 0); otherwise it shows the
    /// not-open sprite. The nightmare button is active only when flag2 holds. Normal is selected
    /// only when neither mode flag is set. These literals match the SPR_ constants.
    /// </summary>
    private void SetSelectedEffect(bool iselite, bool isnightmare)
    {
        bool flag = RoleDataCenter.IsFunctionOpened(0x2a);
        if (!flag)
        {
            NewFunctionTemplateVO templateVO = NewFunctionTemplateVODataCenter.GetTemplateVO(0x2a, true);
            if (templateVO.functionShowLv > 0)
            {
                flag = templateVO.functionShowLv <= RoleDataCenter.roleInfoData.roleInfoBean.lv;
            }
        }
        if (flag)
        {
            this.btnGoToSpecial.spriteName = iselite ? "button_jingying_select" : "button_jingying_no";
        }
        else
        {
            this.btnGoToSpecial.spriteName = "button_putong_b";
        }
        bool flag2 = RoleDataCenter.IsFunctionOpened(0x47) && (RoleDataCenter.roleInfoData.roleWarBean.maxHardWave > 0);
        if (!flag2)
        {
			NewFunctionTemplateVO templateVO = NewFunctionTemplateVODataCenter.GetTemplateVO(0x47, true);
            if (templateVO.functionShowLv > 0)
            {
                flag = templateVO.functionShowLv <= RoleDataCenter.roleInfoData.roleInfoBean.lv;
            }
        }
        if (flag2)
        {
            this.btnGoToNightmare.spriteName = isnightmare ? "button_emeng_select" : "button_emeng_no";
        }
        else
        {
            this.btnGoToNightmare.spriteName = "button_emeng_b";
        }
        this.btnGoToNormal.spriteName = (!iselite && !isnightmare) ? "button_putong_select" : "button_putong_no";
    }
}
