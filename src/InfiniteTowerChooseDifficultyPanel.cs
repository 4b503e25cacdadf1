/*
 * Shows the three difficulty choices (A, B and C) for one level of a tower floor and passes the
 * player's pick to InfiniteTowerDataCenter. The opener supplies a floor and a level index. SetData
 * reads the boss from InfiniteTowerDataCenter.floorInfo, reads each difficulty's stars, gold,
 * honour and pass condition from the static dekaron templates, and reads the recommended power
 * from the level's hero list. Each challenge handler sends difficulty 1, 2 or 3, and the panel
 * closes only when skip play is on.
 */
using UnityEngine;

public class InfiniteTowerChooseDifficultyPanel : UIPanelCtrlBase
{
    //the text data is set at prefab
    public UILabel bossWords;
    public UILabel numLevel;
    public UILabel bossName;
    public UILabel passCondition;

    public UILabel aStarNum;
    public UILabel aGoldNum;
    public UILabel aHonour;
    public UILabel aRecommondPower;

    public UILabel bStarNum;
    public UILabel bGoldNum;
    public UILabel bHonour;
    public UILabel bRecommondPower;

    public UILabel cStarNum;
    public UILabel cGoldNum;
    public UILabel cHonour;
    public UILabel cRecommondPower;

	protected override void _OnOpen(params object[] obj)
	{
		// The opener must pass exactly two boxed ints, floor then level index. Any other count
		// logs an error and leaves every label unchanged. A non-int value throws
		// InvalidCastException when it is unboxed.
		if (obj.Length != 2)
		{
			Debug.LogError("params error");
			return;
		}

		SetData((int)obj[0], (int)obj[1]);
	}

	protected override void _OnClose()
	{
	}

	protected override void _OnPause()
	{
	}

	protected override void _OnResume()
	{
	}

    public void SetData(int floor, int levelIndex)
    {
        numLevel.text = string.Format(StormLocalization.Get("Id_General_LevelNumber2"), levelIndex);
        // levelIndex is 1-based, so the entry is read at levelIndex - 1. When the list is too
        // short, the boss name label keeps its previous text.
        if (InfiniteTowerDataCenter.floorInfo.passRoleList.Count >= levelIndex)
        {
            int role = InfiniteTowerDataCenter.floorInfo.passRoleList[levelIndex - 1].passRole;

            HeroTemplateVO vo = StaticDataCenter.GetHeroTemplate(role);
            if (vo != null)
            {
                bossName.text = StormLocalization.Get(vo.nameType);
            }
        }

        //获得“挑战”1/2/3数据时，对应的id
        //id由楼层、关卡、难度相加
        //难度不同时，层和关卡相同，id的最后一位不同
        int endlessDekaronTemplateVOID = floor * 100 + levelIndex * 10 + 1;

        //挑战A
        EndlessDekaronTemplateVO endlessDekaronTemplateVO = StaticDataCenter.GetEndlessDekaronTemplate(endlessDekaronTemplateVOID);
        // ID example: floor 5, level 2 gives 521 for A, then 522 and 523 for B and C. A missing
        // template ends the method, so the later difficulties keep whatever their labels held
        // before.
        if (endlessDekaronTemplateVO == null)
        {
            Debug.Log("EndlessDekaronTemplateVO id = " + endlessDekaronTemplateVOID + " is not found");
            return;
        }
        // Only difficulty A's template supplies the pass condition shown for the level.
        passCondition.text = InfiniteTowerDataCenter.GetPassConditionText(endlessDekaronTemplateVO.condition, endlessDekaronTemplateVO.conditionType);
        aStarNum.text = endlessDekaronTemplateVO.star.ToString();
        aGoldNum.text = endlessDekaronTemplateVO.rewardNum1.ToString();
        aHonour.text = endlessDekaronTemplateVO.rewardNum2.ToString();
        // passHeroList is read per difficulty: entry 0 for A, 1 for B and 2 for C. The list
        // therefore needs three entries.
        aRecommondPower.text = InfiniteTowerDataCenter.floorInfo.passRoleList[levelIndex - 1].passHeroList[0].fightForce.ToString(); ;

        //挑战B
        endlessDekaronTemplateVOID += 1;
        endlessDekaronTemplateVO = StaticDataCenter.GetEndlessDekaronTemplate(endlessDekaronTemplateVOID);
        if (endlessDekaronTemplateVO == null)
        {
            Debug.Log("EndlessDekaronTemplateVO id = " + endlessDekaronTemplateVOID + " is not found");
            return;
        }
        bStarNum.text = endlessDekaronTemplateVO.star.ToString();
        bGoldNum.text = endlessDekaronTemplateVO.rewardNum1.ToString();
        bHonour.text = endlessDekaronTemplateVO.rewardNum2.ToString();
        bRecommondPower.text = InfiniteTowerDataCenter.floorInfo.passRoleList[levelIndex - 1].passHeroList[1].fightForce.ToString();

        //挑战C
        endlessDekaronTemplateVOID += 1;
        endlessDekaronTemplateVO = StaticDataCenter.GetEndlessDekaronTemplate(endlessDekaronTemplateVOID);
        if (endlessDekaronTemplateVO == null)
        {
            Debug.Log("EndlessDekaronTemplateVO id = " + endlessDekaronTemplateVOID + " is not found");
            return;
        }
        cStarNum.text = endlessDekaronTemplateVO.star.ToString();
        cGoldNum.text = endlessDekaronTemplateVO.rewardNum1.ToString();
        cHonour.text = endlessDekaronTemplateVO.rewardNum2.ToString();
        cRecommondPower.text = InfiniteTowerDataCenter.floorInfo.passRoleList[levelIndex - 1].passHeroList[2].fightForce.ToString();
    }

    public void OnAChallengeBtnClicked()
    {
        // The numbers 1, 2 and 3 sent here match the last digit of the template IDs read in
        // SetData.
        InfiniteTowerDataCenter.Challenge(1);
        // With Main.pvpSkipPlay off, the panel stays open after the challenge request.
        if (Main.pvpSkipPlay)
            CloseClick();
    }

    public void OnBChallengeBtnClicked()
    {
        InfiniteTowerDataCenter.Challenge(2);
        if (Main.pvpSkipPlay)
            CloseClick();
    }

    public void OnCChallengeBtnClicked()
    {
        InfiniteTowerDataCenter.Challenge(3);
        if (Main.pvpSkipPlay)
            CloseClick();
    }

    public void OnEmbattleBtnClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("ArenaLineUpPanel");
    }
}
