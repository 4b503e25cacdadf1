/*
 * Runs the club scene. InitUIPanel releases the battle and main-city managers and enables the
 * main-city and club roots. StartLevel opens the club panels and the talk panel, and raises a
 * guide event the first time the club is entered on this device. Building taps are gated by the
 * club's own function-open check rather than the role's, and ExitClub leaves by starting the city
 * scene.
 */
using UnityEngine;

public class LevelManagerClub : LevelManagerBase
{
    /// <summary>
    /// Static handle set in Awake and cleared in OnDestroy.
    /// </summary>
    public static LevelManagerClub instance;
    public bool isStartLevelOver;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public override void InitUIPanel()
    {
        if (UIPanelManagerBattle.GetInstance() != null)
        {
            UIPanelManagerBattle.GetInstance().Release();
        }

        if (UIPanelManagerMainCity.GetInstance() != null)
        {
            UIPanelManagerMainCity.GetInstance().Release();
        }

        UIPanelManagerBattle.SetUIActive(false);
        UIPanelManagerLogin.SetUIActive(false);
        UIPanelManagerMainCity.SetUIActive(true);
        UIPanelManagerClub.SetUIActive(true);
    }

    public override void Release(bool half = false)
    {
        base.Release(half);
        if (DisplayModelManager.instance)
        {
            DisplayModelManager.Release();
        }

        // Unlike the city level, the talk panel is always closed with true.
        UIPanelManagerGlobal.GetInstance().ClosePanel("UITalkPanel", true);
    }

    public override void StartLevel()
    {
        if (Main.IsInClub())
        {
            isStartLevelOver = false;
            UIPanelManagerClub.GetInstance().OpenPanel("ClubMainUIPanel");
            UIPanelManagerClub.GetInstance().OpenPanel("SceneUIPanelClub");
            UIPanelManagerGlobal.GetInstance().OpenPanel("UITalkPanel");

            // IsFirstTimeEnterClub writes its flag as a side effect, so it returns true only once
            // per PlayerPrefs store. Calling it anywhere else would use up the guide trigger.
            if (IsFirstTimeEnterClub())
            {
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.NewFunctionOpened, 501);
            }
        }
        else
        {
            isStartLevelOver = true;
        }
    }

    public override bool StartLevelOver()
    {
        return isStartLevelOver;
    }

    protected override void OnBuildingFunctionCall(EmBuildingName buildingName, int functionID)
    {
        if (FunctionOpenMgr.CheckFunctionOffByGM(functionID))
            return;

        // Openness comes from ClubDataCenter and hints come from ClubFunctionTemplateVO, not from
        // the role-level function tables.
        bool isOpened = ClubDataCenter.IsClubFunctionOpened(functionID);
        if (!isOpened)
        {
            ClubFunctionTemplateVO vo = ClubFunctionTemplateVODataCenter.GetTemplateVO(functionID);
            if (vo != null)
            {
                UIPopTipsManager.PopText(StormLocalization.Get(vo.clickTips));
            }
            return;
        }

        switch (buildingName)
        {
            case EmBuildingName.None:
                break;
            case EmBuildingName.ClubHall:
                UIPanelManagerClub.GetInstance().OpenPanel("ClubInfoPanel");
                break;
            case EmBuildingName.ClubTreasury:
                UIPanelManagerClub.GetInstance().OpenPanel("ClubShop");
                break;
            case EmBuildingName.ClubContribution:
                UIPanelManagerClub.GetInstance().OpenPanel("Clubcontribution");
                break;
            case EmBuildingName.ClubInstance:
                UIPanelManagerClub.GetInstance().OpenPanel("ClubCompetitiveEntranceUIpanel", 4);
                break;
            case EmBuildingName.ClubRedEnvelope:
                UIPanelManagerClub.GetInstance().OpenPanel("ClubRedPacket");
                break;
            case EmBuildingName.ClubShakeDice:
                UIPanelManagerClub.GetInstance().OpenPanel("ShakeDicePanel");
                break;
            // ClubFight and None take no action.
            case EmBuildingName.ClubFight:
                break;
            case EmBuildingName.ClubNotice:
                ClubNoticeCtrl.ShowNotice();
                break;

        }
    }

    /// <summary>
    /// The club ID is read from ClubDataCenter.clubInfo after the city scene is started, so
    /// clubInfo must still be set when this runs.
    /// </summary>
    public static void ExitClub()
    {
        Main.StartCityScene();
        ClubCGMessage.CG_Out_Club(ClubDataCenter.clubInfo.id);

    }

    public bool IsFirstTimeEnterClub()
    {
        // A missing key reads as -1, and any value other than 1 counts as first entry. The key is
        // set to 1 and saved before returning true, so a fresh install returns true once and false
        // after that.
        if (PlayerPrefs.GetInt("HasEnteredClub", -1) != 1)
        {
            PlayerPrefs.SetInt("HasEnteredClub", 1);
            PlayerPrefs.Save();
            return true;
        }
        return false;
    }
}
