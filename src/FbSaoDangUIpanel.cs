/*
 * Lets the player choose how many times to repeat a wave, shows the power cost of that count, and
 * sends the start request for the repeated run. _OnOpen takes the wave record, a count already
 * used and a star count. The two properties keep the labels and the plus and minus buttons in step
 * with the chosen count. SaoDang checks stars and power before sending.
 */
using UnityEngine;

public class FbSaoDangUIpanel :UIPanelCtrlBase {

    public UIButton btnReduceTimes;
    public UISprite imgReduce;
    public UIButton btnAddTimes;
    public UISprite imgAdd;
    public UILabel lblSaoDangTimes;
    public UILabel lblSaoDangMaxTimes;
    public UILabel lblConsume;
    int saoDangTimes;
    int saoDangMaxTimes;
    BattleNormalSetVO battleWaveData;
    int starNum;

    /// <summary>
    /// Each set recomputes the cost as powerCast times the count, greys out minus at zero and plus
    /// at the current maximum, then shows the count; for example, powerCast 6 with count 3 shows
    /// 18.
    /// </summary>
    int SaoDangTimes
    {
        get
        {
            return saoDangTimes;
        }
        set
        {
            saoDangTimes=value;
            lblConsume.text = (battleWaveData.powerCast * saoDangTimes).ToString();
            if(saoDangTimes==0)
            {
                btnReduceTimes.isEnabled=false;
                imgReduce.color=Color.gray;
            }
            else
            {
                btnReduceTimes.isEnabled=true;
                imgReduce.color=Color.white;
            }

            if(saoDangTimes==SaoDangMaxTimes)
            {
                btnAddTimes.isEnabled=false;
                imgAdd.color=Color.gray;
            }
            else
            {
                btnAddTimes.isEnabled=true;
                imgAdd.color=Color.white;
            }
            lblSaoDangTimes.text=value.ToString();
        }
    }

    int SaoDangMaxTimes
    {
        get
        {
            return saoDangMaxTimes;
        }
        set
        {
            saoDangMaxTimes = value;
            lblSaoDangMaxTimes.text = value.ToString();
        }
    }    

    protected override void  _OnOpen(params object[] obj)
    {
        battleWaveData=(BattleNormalSetVO)obj[0];
        if (battleWaveData.isXtreme < 3)
        {
            // The maximum is set before the count because the count setter compares against it to
            // enable plus; for example, rePlayTimes 10 with 4 used gives a maximum and starting
            // count of 6. This block runs only when isXtreme is below 3.
            SaoDangMaxTimes = battleWaveData.rePlayTimes - (int)obj[1];
            SaoDangTimes = saoDangMaxTimes;
        }

        starNum = (int)obj[2];
    }

    public void AddSaoDangTime()
    {
        if (SaoDangTimes == SaoDangMaxTimes)
        {
            return;
        }
        SaoDangTimes++;
    }

    public void ReduceSaoDangTime()
    {
        // Stepping down stops at 1, so this button never brings the count to zero.
        if (SaoDangTimes < 2)
        {
            return;
        }
        SaoDangTimes--;
    }

    public void Cancel()
    {
    }

    public void SaoDang()
    {
        // Fewer than 3 stars blocks the run: zero stars asks the player to pass the wave first,
        // and 1 or 2 stars asks for 3 stars.
        if (starNum < 3)
        {
            if (starNum == 0)
            {
                MUtils.ShowNotice(StormLocalization.Get("Fb_SaoDang_PassWave_First"), gameObject, string.Empty, string.Empty, string.Empty, string.Empty);
            }
            else
            {
                MUtils.ShowNotice(StormLocalization.Get("Fb_SaoDang_PassWave_Need_3Star"), gameObject, string.Empty, string.Empty, string.Empty, string.Empty);
            }
            return;
        }
        // The total cost is compared with current physical, so a cost exactly equal to it is
        // enough to start.
        if (battleWaveData.powerCast *saoDangTimes > RoleDataCenter.strengthEnergyInfo.physical)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_Physical_NotEnough"),true,"ffffff");
        }
        else
        {
            // The chosen count is passed as the repeat count of the start message.
            WarCGMessage.CG_War_Start(1, battleWaveData.waveID, saoDangTimes,true);
        }
    }
}
