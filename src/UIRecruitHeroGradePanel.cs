/*
 * When opened, this panel shows four sample heroes (green, blue and two purple), whose IDs come
 * from constant template 1, in the first four heroList entries. A click closes it and reports the
 * close to the beginners' guide.
 */
using System.Collections.Generic;

public class UIRecruitHeroGradePanel : UIPanelCtrlBase 
{
    public List<UIRecruitResultHero> heroList;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();
        Init();
    }

    /// <summary>
    /// UIPanel关闭方法
    /// </summary>
    protected override void _OnClose()
    {
        base._OnClose();
    }

    private void Init()
    {
        constantTemplateVO constVO = constantTemplateVODataCenter.GetTemplateVO(1, true);

        List<int> heroIDList = new List<int>();
        int greenID = constVO.greenHeroID;
        int blueID = constVO.blueHeroID;
        int purpleID1 = constVO.purpleHeroID1;
        int purpleID2 = constVO.purpleHeroID2;

        heroIDList.Add(greenID);
        heroIDList.Add(blueID);
        heroIDList.Add(purpleID1);
        heroIDList.Add(purpleID2);

        List<HeroData> heroDataList = new List<HeroData>();
        foreach (int heroID in heroIDList)
        {            
            // Each HeroData gets only its template; its other fields keep their defaults.
            HeroData heroData = new HeroData();
            heroData.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(heroID);
            heroDataList.Add(heroData);
        }


        RefreshGrid(heroDataList);
    }

    private void RefreshGrid(List<HeroData> heroDataList)
    {
        // The fixed count of 4 matches the four IDs built in Init. heroList needs at least four
        // entries, or indexing throws ArgumentOutOfRangeException.
        for (int i = 0; i < 4; i++)
        {
            heroList[i].SetData(heroDataList[i], true);
        }
    }

    public void OnClick()
    {
        CloseClick();
        // The guide event is sent after the close request.
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.ClosePanelViaClickScreenBlank);
    }
}
