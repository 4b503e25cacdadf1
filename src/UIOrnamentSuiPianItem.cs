/*
 * Shows one chip slot of an ornament. With no bag entry it shows the template icon, a grab marker
 * and a red 0; otherwise it shows the bag entry with its count. Clicking opens the chip detail or,
 * without bag data, the grab player choice.
 */
using UnityEngine;

public class UIOrnamentSuiPianItem : MonoBehaviour
{
    public const float DelayAniPlayTime = 0.25f;

    public UIIconCtrl suipianImg;
    public GameObject qiangDuoImg;
    public MoveToTargetAnimation moveToTargetAni;
    public UIParticleEffect composeEffect;


    /// <summary>
    /// Set by SetData; a null value hides the slot.
    /// </summary>
    [HideInInspector]
    public OrnamentsTemplateVO ornamentTempVO;
    [HideInInspector]
    public OrnamentChipsDataInfo chipsData;

    private UISprite moveImg;
    public void PlayItemComposeEffect()
    {
        if (composeEffect != null)
        {
            composeEffect.Play();
        }
        moveToTargetAni.gameObject.SetActive(false);
        // After DelayAniPlayTime seconds, Invoke calls the animation method by name.
        Invoke("PlayItemComposeAnimation", DelayAniPlayTime);
    }

    private void PlayItemComposeAnimation()
    {
        // The animation object is shown even when target or moveObject is missing; only Play is
        // skipped then.
        moveToTargetAni.gameObject.SetActive(true);
        if (moveToTargetAni.target != null && moveToTargetAni.moveObject != null)
        {
            moveToTargetAni.Play();
        }
    }

    /// <summary>
    /// A null template hides the whole slot. Without bag data the template icon is shown with the
    /// grab marker. With bag data the count is white when above 0 and red otherwise, so a count of
    /// 0 shows [ff1f00]0[-].
    /// </summary>
    public void SetData(OrnamentsTemplateVO chipsTemp, OrnamentChipsDataInfo serverInfo)
    {
        ornamentTempVO = chipsTemp;
        chipsData = serverInfo;
        if (chipsTemp == null)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
            if (serverInfo == null)
            {
                suipianImg.SetOrnamentChipTempVO(ornamentTempVO);
                qiangDuoImg.SetActive(true);
                suipianImg.lblNumber.gameObject.SetActive(true);
                suipianImg.lblNumber.text = "[ff1f00]0[-]";
            }
            else
            {
                suipianImg.SetOrnamentChips(chipsData);
                qiangDuoImg.SetActive(false);
                suipianImg.lblNumber.gameObject.SetActive(true);
                string formatStr = chipsData.OrnamentChipsInfo.count > 0 ? "[ffffff]" : "[ff1f00]";
                suipianImg.lblNumber.text = formatStr + chipsData.OrnamentChipsInfo.count + "[-]";

                // The flying sprite is looked up on each call and given the slot icon's atlas and
                // sprite name, so the animation shows the same chip.
                UISprite[] array = moveToTargetAni.GetComponentsInChildren<UISprite>(true);
                if (array != null && array.Length > 0)
                {
                    moveImg = array[0];
                }

                if (moveImg != null && suipianImg.iconImg != null && suipianImg.iconImg.uiSprite != null)
                {
                    moveImg.atlas = suipianImg.iconImg.uiSprite.atlas;
                    moveImg.spriteName = suipianImg.iconImg.uiSprite.spriteName;
                }
            }
        }
    }

    public void OnClicked()
    {
        if (chipsData != null)//有碎片数据时点击显示详情
        {
            // Chips with bag data open the detail panel for the chip template, passing the value
            // 2.
            UIPanelManagerGlobal.GetInstance().OpenPanel("OrnamentDetailPanel", 2, ornamentTempVO);
        }
        else if (ornamentTempVO != null)//空碎片时点击显示抢夺界面
        {
            // A template without bag data opens the ornament pick panel's player choice for that
            // chip.
            UIOrnamentPickPanel panel = UIPanelManagerMainCity.GetInstance().GetPanelCtrl<UIOrnamentPickPanel>("OrnamentPickPanel");
            panel.OpenChoosePlayerPanel(ornamentTempVO);
        }
    }
}
