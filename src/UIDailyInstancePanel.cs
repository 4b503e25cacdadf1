/*
 * Front page of daily instances. It groups instance templates by instanceType into
 * DailyInstanceType cards, marks each open or closed for the current server weekday, and shows
 * challenge times left. Clicking a card opens the choice panel for that type if the role meets its
 * lowest opening level. The add button works out the next purchase price and opens the buy dialog,
 * which calls buyChallege back by name.
 */
using UnityEngine;
using System.Collections.Generic;



/// <summary>
/// One card per instance type, built from the first template of that type; limitLevel is the
/// exception and becomes the lowest openLv of all its templates.
/// </summary>
public class DailyInstanceType
{
    public int limitLevel;
    public string name;
    public int type;
    public int imageId;
    public string OpenTimeStr;

    public bool isOpen = false;
}

public class UIDailyInstancePanel : UIPanelCtrlBase
{
    public UISuperGrid instanceItemGrid;

    public GameObject instancePerfab;
    public UILabel challegeTimesLabel;
    public VipPrivilegeTipCtrl vipPrivilegeCtrl;
    public Transform challegeTimesGroup;

    private List<DailyInstanceType> typeList;


    private void initData()
    {
        typeList = new List<DailyInstanceType>();

        //转换
        foreach (DailyInstanceTemplateVO dailVo in DailyInstanceTemplateVODataCenter.instance.array)
        {
            DailyInstanceType instanceType = GetInstanceTypeByType(dailVo.instanceType);
            if (instanceType == null) //没有添加过的
            {
                instanceType = new DailyInstanceType();
                instanceType.type = dailVo.instanceType;
                instanceType.name = StormLocalization.Get(dailVo.instanceNameID1);
                instanceType.limitLevel = dailVo.openLv;
                instanceType.imageId = dailVo.icon;
                instanceType.OpenTimeStr = StormLocalization.Get(dailVo.openNameID);

                //判断是否开启
                System.DateTime serverDate = SystemDataCenter.GetServerDateTime();
                // Moves server time back by 180,000,000,000 ticks, five hours, before taking the
                // weekday, so times before 05:00 still count as the previous day.
                System.DateTime serverNormalTime = new System.DateTime(serverDate.Ticks - 180000000000L);
                // Weekdays become 1 for Monday through 7 for Sunday and are matched as exact
                // strings against the comma list in openWeek. With openWeek "1,3,5", a Wednesday
                // at 03:00 counts as Tuesday, day "2", so the card stays closed.
                int od = (int)(serverNormalTime.DayOfWeek);
                if (od == 0) //星期天是0
                {
                    od = 7;//特殊处理
                }
                string day = od.ToString();
                string[] timeArray = dailVo.openWeek.Split(',');
                instanceType.isOpen = false;
                foreach (string timeStr in timeArray)
                {
                    if (string.Equals(timeStr, day))
                    {
                        instanceType.isOpen = true;
                        break;
                    }
                }





                typeList.Add(instanceType);
            }

            // If a later template of the type has a lower openLv, the card takes it, e.g.
            // templates at 30 then 20 give 20.
            if (instanceType.limitLevel > dailVo.openLv) //如果后面的实例开启等级比前面的小，则取小的作为开启等级
            {
                instanceType.limitLevel = dailVo.openLv;
            }

          
        }
    }
    private DailyInstanceType GetInstanceTypeByType(int type)
    {
        if (typeList == null || typeList.Count == 0)
        {
            return null;
        }

        for (int i = 0; i < typeList.Count; i++)
        {
            if (typeList[i].type == type)
            {
                return typeList[i];
            }
        }
        return null;
    }


    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        initData();
        RefreshGrid();

        // The times label is filled by this callback; the request after it asks the server for the
        // count.
        DynamicDataCenter.RequestData(EmDataType.DAILY_INSTANCE_CHALLEGE_TIME, ChallegeTime, true);
        WarDailyCGMessage.CG_WarDaily_ChallengeTimes(true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.DAILY_INSTANCE_CHALLEGE_TIME, ChallegeTime);
    }

    private void ChallegeTime(params object[] paras)
    {
        if (paras.Length <= 0)
            return;
        // Green when challenges remain, red at zero or below, written in NGUI colour markup.
        string color = DailyInstanceDataCenter.ChanllegeTimes > 0 ? "[5eff19]{0}[-]" : "[ff1f00]{0}[-]" ;
        challegeTimesLabel.text = string.Format(color, DailyInstanceDataCenter.ChanllegeTimes);

        vipPrivilegeCtrl.SetCtrl();


        // When SetCtrl leaves the VIP tip hidden, the times group moves into its place.
        if (!vipPrivilegeCtrl.gameObject.activeSelf)
        {
            challegeTimesGroup.transform.localPosition = vipPrivilegeCtrl.transform.localPosition;
        }

    }

    public void RefreshGrid()
    {
        instanceItemGrid.ClearObjList();

        if (typeList == null || typeList.Count <= 0)
            return;

        instanceItemGrid.SetInfoList<DailyInstanceType>(typeList, instancePerfab, false, false);
        instanceItemGrid.SetCallBackFunction(gameObject, "OnInstanceItemClick", true);
    }


    private void OnInstanceItemClick(UIDailyInstanceType typeDetail)
    {
        TDDebug.LogUI("OnInstanceItemClick");
        if (typeDetail.instanceType.limitLevel <= RoleDataCenter.roleInfoData.roleInfoBean.lv)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("DailyInstanceChoice", typeDetail.instanceType.type);


        }
        else
        {
            MUtils.ShowNotice(StormLocalization.Get("DialyInstanceLevelNotice"));
        }
    }



    public void OnAddChallegeClick()
    {
        int buyTimes = DailyInstanceDataCenter.BuyTime;
        int vipLevel = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        // The purchase cap comes from the VIP template at vipLevel + 1.
        int maxVipTimes = VipPrivilegeTemplateVODataCenter.GetTemplateVO(vipLevel+ 1).buyDailyInstance;
        int needDiamond = 0;

        int maxVipLv = constantTemplateVODataCenter.GetTemplateVO(1).vip;

        // At the cap, no dialog opens. The pop-up tells the player whether a higher VIP level
        // would help, judged against the vip value in constant template 1.
        if (buyTimes >= maxVipTimes)
        {
            if (vipLevel < maxVipLv)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("DailyInstranceVipNotMax"), true, "ffffff");
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("DailyInstanceCannotBuy"), true, "ffffff");
            }
           


            return;
        }
     

        // The price is the useUp of the battleType 3 reset row whose frequency equals the next
        // purchase number; with 2 bought so far it picks frequency 3. The last match wins, and no
        // match leaves the price 0.
        foreach (BattleResetTemplateVO restTemp in BattleResetTemplateVODataCenter.instance.array)
        {
            if (restTemp.battleType == 3 && buyTimes + 1== restTemp.frequency)
            {
                needDiamond = restTemp.useUp;
            }

        }
        // UIDailyByChallege unpacks these as cost, target object and method name, and on OK sends
        // "buyChallege" to this GameObject.
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIDailyBuyChallege", needDiamond , gameObject, "buyChallege");
    }

    public void buyChallege()
    {
        TDDebug.LogUI("buyChallege");
        WarDailyCGMessage.CG_WarDaily_Buy(1, true);
    }

}
