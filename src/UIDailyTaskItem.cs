/*
 * Grid row for one daily task. SetInfo shows description, progress, points, experience and up to
 * two rewards, and picks the go, deliver or claimed button the same way
 * DailyTaskData.GetTaskStatus picks a status. It also shows a prompt while the linked function is
 * locked. The go button jumps to the panel or scene named in the template's travel field, and the
 * reward button sends the claim request and records the task in DailyTaskDatacenter.curRewardTask.
 */
using UnityEngine;
public class UIDailyTaskItem : UISuperGridItemCtrl
{
    public DailyTaskData taskData;

    public UIImageCtrl icon;
    public UILabel descLabel;
    public UILabel progressLabel;
    public AwardCtrl award1;
    public AwardCtrl award2;
    public UILabel integralLabel;

    /// <summary>
    /// 人物经验数
    /// </summary>
    public UILabel playerExpLabel;

    /// <summary>
    /// 人物经验图标
    /// </summary>
    public UIImageCtrl playerExpImage;

    public UIImageCtrl integralImage;

    public GameObject goBtn;
    public GameObject deliverBtn;
    public GameObject gainedBtn;
    public UILabel funcGOPrompt;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // A direct cast, so only null data or a task without a template skips the row; data of
        // another type throws.
        taskData = (DailyTaskData)data.mDataBase;
        if (taskData == null || taskData.tmpl == null)
        {
            return;
        }
        icon.SetImage(taskData.tmpl.icon);
        descLabel.text = StormLocalization.Get(taskData.tmpl.descId);
        progressLabel.text = string.Format("{0}/{1}", taskData.taskDailyData.count, taskData.tmpl.times);
        // no receive
        if (taskData.taskDailyData.isgain == 0)
        {
            gainedBtn.SetActive(false);
            //not complete.
            if (taskData.taskDailyData.count < taskData.tmpl.times)
            {
                goBtn.SetActive(true);
                deliverBtn.SetActive(false);
            }
            //complete
            else
            {
                goBtn.SetActive(false);
                deliverBtn.SetActive(true);
            }
        }
        else
        {
            gainedBtn.SetActive(true);
            goBtn.SetActive(false);
            deliverBtn.SetActive(false);
        }

        integralLabel.text = taskData.tmpl.points.ToString();
        integralImage.SetImage(9000510);
        playerExpImage.SetImage(9000505);
        // Experience scales with role level, e.g. playerExp 30 at level 25 shows 750.
        playerExpLabel.text = (taskData.tmpl.playerExp * RoleDataCenter.roleInfoData.roleInfoBean.lv).ToString();
        RewardData rewardData1 = new RewardData();
        rewardData1.rewardKind = taskData.tmpl.rewardType1;
        rewardData1.rewardId = taskData.tmpl.rewardID1;
        rewardData1.rewardCount = taskData.tmpl.rewardNum1;
        award1.SetRewardData(rewardData1 , true);
        // A rewardType2 of 0 means there is no second reward, and its slot is hidden.
        if (taskData.tmpl.rewardType2 == 0)
        {
            award2.transform.parent.gameObject.SetActive(false);

        }
        else
        {
            award2.transform.parent.gameObject.SetActive(true);
            RewardData rewardData2 = new RewardData();
            rewardData2.rewardKind = taskData.tmpl.rewardType2;
            rewardData2.rewardId = taskData.tmpl.rewardID2;
            rewardData2.rewardCount = taskData.tmpl.rewardNum2;
            award2.SetRewardData(rewardData2 , true);
        }


        // The prompt shows the function's clickTips while the function at travelID is not yet
        // opened.
        if (RoleDataCenter.IsFunctionOpened(taskData.tmpl.travelID))
        {
            funcGOPrompt.gameObject.SetActive(false);
        }
        else
        {
            funcGOPrompt.gameObject.SetActive(true);
            NewFunctionTemplateVO functionVO = NewFunctionTemplateVODataCenter.GetTemplateVO(taskData.tmpl.travelID);
            funcGOPrompt.text = StormLocalization.Get(functionVO.clickTips); 
        }
        
    }


    public void OnGotoClick()
    {
        if (RoleDataCenter.IsFunctionOpened(taskData.tmpl.travelID))
        {
            if (taskData.tmpl.changesence == 0)//处理面板跳转
            {
                // travel holds a panel name, optionally followed by a comma and a number;
                // "SomePanel,2" opens SomePanel with 2. A missing number, or one PraseInt turns
                // into its -1 default, opens the panel without arguments.
                string[] strArr = taskData.tmpl.travel.Split(',');
                string pName = strArr[0];
                int choiceVal = -1;
                if (strArr.Length > 1)
                {
                    choiceVal = MUtils.PraseInt(strArr[1], -1);
                }


                if ("FbLevelUIPanel" == pName)
                {
                    if (choiceVal == -1)
                    {
                        UIPanelManagerMainCity.GetInstance().OpenPanel(pName);
                    }
                    else
                    {
                        // For FbLevelUIPanel the number only selects this branch. The panel opens
                        // at the wave from the role's maxWaveEssence, passed twice, and nothing
                        // opens if no battle template matches.
                        BattleNormalSetVO templateVO = StaticDataCenter.GetBattleNormalTemplate(RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence);
                        if (null != templateVO)
                        {
                            UIPanelManagerMainCity.GetInstance().OpenPanel("FbLevelUIPanel", templateVO.waveID, templateVO.waveID);
                        }
                    }
                }
                else
                {
                    if (choiceVal == -1)
                    {
                        UIPanelManagerMainCity.GetInstance().OpenPanel(pName);
                    }
                    else
                    {
                        UIPanelManagerMainCity.GetInstance().OpenPanel(pName, choiceVal);
                    }
                }
              
            }
            else //处理场景跳转
            {
                
                // Scene jumps match the travel text exactly; any other value does nothing.
                if (taskData.tmpl.travel == "InfiniteTowerPanel")  //符文塔
                {
                    Main.StartTowerScene();
                }
                
                else if (taskData.tmpl.travel == "ArenaPanel") //竞技场
                {
                    Main.StartArenaScene();
                }

                else if (taskData.tmpl.travel == "OrnamentPickPanel") //陨石大陆
                {
                    Main.StartOrnamentScene(false, false);
                }
            }
        }
        else
        {
            // A locked function shows the same clickTips text as the row prompt, here as a pop-up.
            NewFunctionTemplateVO functionVO = NewFunctionTemplateVODataCenter.GetTemplateVO(taskData.tmpl.travelID);
            UIPopTipsManager.PopText(StormLocalization.Get(functionVO.clickTips) , true , "ffffff");
        }
    }

    public void OnRewardClick()
    {
        TaskCGMessage.CG_TaskDaily_Reward(taskData.tmpl.id, true);
        // Recorded right after the request is sent; RemoveAllData clears it.
        DailyTaskDatacenter.curRewardTask = this.taskData;
    }

}
