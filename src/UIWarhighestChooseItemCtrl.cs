/*
 * Shows one selectable wave card and starts that wave when clicked. SetInfo stores the
 * WarhighestWaveBean in myData and sets the card's background, name, best player, best score and
 * own score. OnClick reads myData again to either start the wave or show a locked tip.
 */
using UnityEngine;

public class UIWarhighestChooseItemCtrl : UISuperGridItemCtrl
{
    public const string Language_WAVEINDEX = "warhighest_waveIndex";
    public Texture2D[] imagebgs;
    public Shader[] normalAndGray;
    public UITexture bgImage;
    public UILabel waveName;
    public UILabel roleName;
    public UILabel roleScore;
    public UILabel myScore;
    private WarhighestWaveBean myData;

    public override void OnClick()
    {
        base.OnClick();
        // Only an isOpen value of 1 starts the wave; curEnterWaveData is set before the start
        // message, which carries the level id held in the data center.
        if (myData.isOpen == 1)
        {
            WarhighestDataCenter.curEnterWaveData = myData;
            WarhighestCGMessage.CG_WarHighest_Start(WarhighestDataCenter.curEnterLevelID, myData.waveId, true);
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Warhighest_levelIsOpen"), true, "ffffff");
        }
    }

    public override void SetInfo(UISuperGridItemInfo data)
    {
        this.myData = (WarhighestWaveBean) data.mDataBase;
        if (this.myData != null)
        {
            BattleNormalSetVO templateVO = BattleNormalSetVODataCenter.GetTemplateVO(this.myData.waveId, true);
            if (templateVO != null)
            {
                // imagebgs[1] is for extreme waves and imagebgs[0] for the rest; extreme waves
                // show no wave name.
                this.bgImage.mainTexture = this.imagebgs[(templateVO.isXtreme == 1) ? 1 : 0];
                if (templateVO.isXtreme == 1)
                {
                    this.waveName.text = string.Empty;
                }
                else
                {
                    this.waveName.text = string.Format(StormLocalization.Get("warhighest_waveIndex"), MUtils.GetUPPERNum(this.myData.waveIndex));
                }
            }
            this.roleName.text = MUtils.TruncateString(this.myData.bestRoleName, 6, "...");
            this.roleScore.text = this.myData.bestScore.ToString();
            // normalAndGray[0] is used for open waves and [1] for locked ones, so locked cards are
            // drawn with the second shader.
            this.bgImage.shader = this.normalAndGray[(this.myData.isOpen == 1) ? 0 : 1];
            this.myScore.text = this.myData.score.ToString();
        }
    }
}
