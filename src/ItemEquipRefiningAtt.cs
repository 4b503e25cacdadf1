/*
 * One row of a refine-attribute list. SetData shows the attribute name, a current/max pair with
 * max raised by the stage limit, and the signed change with arrows and colours. It also fills a
 * water-sphere gauge and prepares a floating text label. It returns whether the value sits exactly
 * at max. PlaySuccessAnimation and PlayRefineSuccessEffect use the text and the change stored by
 * the last SetData.
 */
using UnityEngine;

public class ItemEquipRefiningAtt : MonoBehaviour
{
    public UILabel lblAtt;
    public UILabel lblValue;
    public UILabel lblAddValue;
    public WaterSphere energyCtrl;
    public UIParticleEffect fullEffect;
    public UILabel flyLblValue;
    public MoveToTargetAnimation moveAni;
    public GameObject upArrow;
    public GameObject downArrow;
    public UIParticleEffect refineOKEffect;

    /// <summary>
    /// Kept from the last SetData so that PlayRefineSuccessEffect can skip rows that did not
    /// change.
    /// </summary>
    int addvalue;

    /// <summary>
    /// 设置精炼属性
    /// </summary>
    /// <param name="valueType"></param>
    /// <param name="curValue"></param>
    /// <param name="maxValue"></param>
    /// <param name="addValue"></param>
    /// <returns>是否满级</returns>
    public bool SetData(int valueType, int curValue, int maxValue, int addValue, int lev, bool noRefineAtt = false)
    {
        addvalue = addValue;

        gameObject.SetActive(true);
        lblAtt.text = StormLocalization.Get("EquipRefineType" + valueType.ToString()) + ":";
        SuccinctslimitTemplateVO curSlVo = SuccinctslimitTemplateVODataCenter.GetTemplateVO(lev, false);
        if (curSlVo != null)
        {
            // The stage limit is in millionths. Example: maxValue 1000 and succinctStagelimit
            // 200000 give 1000 × 1.2 = 1200, truncated to int.
            maxValue = (int)(maxValue * (1 + (curSlVo.succinctStagelimit / 1000000f)));
        }

        lblValue.text = string.Format("{0}/{1}", curValue.ToString(), maxValue.ToString());
        // A value above max plays the full effect but still takes the else branch below, because
        // "MAX" needs exact equality.
        if (curValue >= maxValue && fullEffect != null)
        {
            fullEffect.Play();
        }
        if (curValue == maxValue)
        {
            lblAddValue.text = "MAX";
            lblAddValue.color = Color.green;
            upArrow.SetActive(false);
            downArrow.SetActive(false);
        }
        else
        {
            // Zero shows "+0" in white. Negative numbers get their sign from ToString, so -3 shows
            // "-3" in red.
            lblAddValue.text = (addValue >= 0 ? "+" : string.Empty) + addValue.ToString();
            lblAddValue.color = addValue == 0 ? Color.white : addValue > 0 ? Color.green : Color.red;
            if (addValue > 0)
            {
                upArrow.SetActive(true);
            }
            else
            {
                upArrow.SetActive(false);
            }
            if (addValue < 0)
            {
                downArrow.SetActive(true);
            }
            else
            {
                downArrow.SetActive(false);
            }
        }

        // With noRefineAtt the floating label keeps its previous text and colour. Otherwise 5
        // becomes "+5↑", -3 becomes "-3↓", and 0 becomes empty text.
        if (!noRefineAtt)
        {
            flyLblValue.text = addValue == 0 ? string.Empty : (addValue > 0 ? "+" : string.Empty) + addValue.ToString() + (addValue > 0 ? "↑" : addValue < 0 ? "↓" : string.Empty);
            flyLblValue.color = addValue == 0 ? Color.white : addValue > 0 ? Color.green : Color.red;
        }
        ChangeSlider(maxValue, curValue);
        return curValue == maxValue;
    }

    public void ChangeSlider(int maxMana, int curMana)
    {
        // A max of zero or less leaves the gauge unchanged. A current value above max gives a
        // ratio above 1.
        if (maxMana > 0 && energyCtrl != null)
        {
            energyCtrl.SetWaterLevel((float)curMana / maxMana);
        }
    }

    public void PlaySuccessAnimation()
    {
        // The mover object is activated even when the floating text is empty and no movement
        // plays.
        moveAni.gameObject.SetActive(true);
        if (!string.IsNullOrEmpty(flyLblValue.text))
        {
            moveAni.Play();
        }
    }

    public void PlayRefineSuccessEffect()
    {
        if (addvalue != 0)
        {
            refineOKEffect.Play();
        }
    }
}
