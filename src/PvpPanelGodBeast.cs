/*
 * Shows a player's god beast texture and up to five flag icons, and builds the tooltip text
 * strTips that OnClick opens. InitInfo calls SetTexture first, which overwrites strTips with the
 * beast description or the no-beast text. Each SetFlag then appends a line for each flag it finds
 * and sets hasSoul. If no flag was found, the no-soul text is appended, followed by a newline.
 * Because SetTexture replaces strTips, it has to run before the SetFlag calls.
 */
using UnityEngine;

public class PvpPanelGodBeast : MonoBehaviour
{
    public UITextureCtrl textureCtrl;
    public UIImageCtrl[] imageCtrlFlags;

    private UIParticleEffectList particleEffect;

    private bool hasSoul;
    private string strTips;

    public const string LANGUAGE_ID_GODBEAST = "godbeast_tips";
    public const string LANGUAGE_ID_GODBEAST_NO = "godbeast_tips_no";
    public const string LANGUAGE_ID_GODBEAST_SOUL = "godbeast_tips_soul";
    public const string LANGUAGE_ID_NO_SOUL = "role_no_club";

    public void InitInfo(Pet petData)
    {
        // A null petData leaves the texture, flags and tooltip from the previous call unchanged.
        if (petData != null)
        {
            // Cleared before the flags so that any flag SetFlag finds can set it back to true.
            hasSoul = false;

            SetTexture(petData.petid);
            SetFlag(0, petData.flagid1);
            SetFlag(1, petData.flagid2);
            SetFlag(2, petData.flagid3);
            SetFlag(3, petData.flagid4);
            SetFlag(4, petData.flagid5);

            if (!hasSoul)
            {
                strTips += StormLocalization.Get(LANGUAGE_ID_NO_SOUL);
            }

            strTips += "\n";
        }
    }

    public void SetTexture(int petId)
    {
        if (textureCtrl == null)
        {
            return;
        }

        if (particleEffect == null)
        {
            // Looked up once on the texture object and cached. Init receives petId even when it is
            // 0.
            particleEffect = textureCtrl.GetComponent<UIParticleEffectList>();
        }

        if (particleEffect != null)
        {
            particleEffect.Init(petId);
            particleEffect.Play();
        }

        if (petId > 0)
        {
            SacredTemplateVO sacredVo = SacredTemplateVODataCenter.GetTemplateVO(petId);

            strTips = string.Empty;

            if (sacredVo != null)
            {
                string color = MUtils.GetHeroQualityColor(sacredVo.grade);
                string strName = StormLocalization.Get(sacredVo.sacredNameID);
                // "[-]" is the NGUI markup that ends the color tag supplied as the prefix.
                string strNamePart = color + strName + "[-]";

                // Property values are scaled by 100 before GetPercent, and the result is truncated
                // to an int for the format string.
                int val1 = (int)(StaticDataCenter.GetPercent(sacredVo.propertyValue1 * 100));
                int val2 = (int)(StaticDataCenter.GetPercent(sacredVo.propertyValue2 * 100));

                strTips = string.Format(StormLocalization.Get(LANGUAGE_ID_GODBEAST), strNamePart, val1, val2);

                textureCtrl.SetTexture(sacredVo.model);
            }

            // _IsGray 0 shows the beast normally. Without a beast, the else branch shows template
            // 1's model with _IsGray 1.
            textureCtrl.uiTexture.material.SetFloat("_IsGray", 0.0f);
        }
        else
        {
            strTips = StormLocalization.Get(LANGUAGE_ID_GODBEAST_NO);

            SacredTemplateVO sacredVo = SacredTemplateVODataCenter.GetTemplateVO(1);
            if (sacredVo != null)
            {
                textureCtrl.SetTexture(sacredVo.model);
            }

            textureCtrl.uiTexture.material.SetFloat("_IsGray", 1.0f);
        }
    }

    public void SetFlag(int index, int flagId)
    {
        // Indexes outside the flag array are ignored.
        if (index < 0 || index >= imageCtrlFlags.Length)
        {
            return;
        }

        // A flagId of 0 hides the slot and adds no tooltip line.
        if (flagId == 0)
        {
            imageCtrlFlags[index].gameObject.SetActive(false);
            return;
        }

        FlagTemplateVO flagVo = FlagTemplateVODataCenter.GetTemplateVO(flagId);

        // An unknown flag template leaves the slot as it was and does not count toward hasSoul.
        if (flagVo != null)
        {
            imageCtrlFlags[index].SetImage(flagVo.picture);
            imageCtrlFlags[index].gameObject.SetActive(true);

            hasSoul = true;

            string color = MUtils.GetHeroQualityColor(flagVo.grade);
            string strName = StormLocalization.Get(flagVo.flagNameID);
            string strNamePart = color + strName + "[-]";

            int val = (int)(StaticDataCenter.GetPercent(flagVo.effectValue * 100));

            string strTip = string.Format(StormLocalization.Get(LANGUAGE_ID_GODBEAST_SOUL), strNamePart, val);

            strTips += strTip; 
        }
    }

    public void OnClick()
    {
        Vector3 pos;
        if (textureCtrl != null)
        {
            pos = textureCtrl.transform.position;
        }
        else
        {
            pos = this.transform.position;
        }

        // The tooltip is anchored at the texture if there is one, otherwise at this object.
        UIPanelManagerGlobal.GetInstance().OpenPanel("UICommonTipsPanel", strTips, pos);      
    }
}
