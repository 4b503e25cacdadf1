/*
 * Displays one mine slot in two modes. SetMineInfoByLocaldata shows an empty slot from template
 * data and stores the template list. SetMineInfoByServerdata shows the occupant from server data:
 * name, level, VIP level, a fatigue percentage from the produce table, helper and extra bonuses,
 * and three helper lights. In both modes a click opens GrabMineDetailPanel for the mine.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Mogo.Util;
using GameData;



public class SingleMineInfo : MonoBehaviour
{
    public UIEventListener iconClick;

    public UIImageCtrl imgCtrl;

    public GameObject selfMark;

    public UILabel nameLabel;

    public UILabel lvLabel;

    public GameObject weakenIcon;


    public UILabel weakenLabel;


    public GameObject buffIcon;

    public UILabel buffLabel;

    public GameObject AddbuffIcon;

    public UILabel AddbuffLabel;

    public GameObject emptySign;

    public GameObject bgUsp;

    public UILabel vipLabel;

    public UISprite help01;

    public UISprite help02;

    public UISprite help03;


    private produceTemplateVO oneHourproduceData;

    private mineTemplateVO currentItemData;

    private MineData currentMineData;

    private List<mineTemplateVO> LocalMineList = new List<mineTemplateVO>();

    private Color defaultColor = Color.white;

    private Color halfColor = new Color(0, 0, 0, 0.5f);

    // Use this for initialization
    void Start()
    {
        oneHourproduceData = StaticDataCenter.GetProduceDataByID(1);
    }

    public void SetMineInfoByLocaldata(mineTemplateVO item, List<mineTemplateVO> lmList)
    {
        gameObject.SetActive(true);
        selfMark.SetActive(false);

        LocalMineList = lmList;
        currentItemData = item;
        imgCtrl.SetImage(item.pictureId);
        iconClick.onClick = null;
        // The handler reads the currentItemData field when clicked, so a later call with another
        // template changes which mine opens.
        iconClick.onClick = (go) =>
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("GrabMineDetailPanel", currentItemData.ID);
        };

        vipLabel.gameObject.SetActive(false);

        bgUsp.SetActive(false);
        emptySign.SetActive(true);
        nameLabel.text = string.Empty;
        lvLabel.text = string.Empty;

        weakenLabel.text = string.Empty;
        buffLabel.text = string.Empty;
        AddbuffLabel.text = string.Empty;

        weakenIcon.gameObject.SetActive(false);
        buffIcon.gameObject.SetActive(false);
        AddbuffIcon.gameObject.SetActive(false);

        help01.gameObject.SetActive(false);
        help02.gameObject.SetActive(false);
        help03.gameObject.SetActive(false);
    }

    public void SetMineInfoByServerdata(MineData item, int addition)
    {
        gameObject.SetActive(true);

        currentMineData = item;

        // Divides time by 3600 to get hours and rounds up to pick a produce row, using row 1 when
        // time is zero or negative; for example, 5400 gives 1.5 hours and row 2.
        float countHour = item.time / (60 * 60f);
        countHour = countHour > 0 ? countHour : 1.0f;

        produceTemplateVO produceData = StaticDataCenter.GetProduceDataByID(Mathf.CeilToInt(countHour));
        Transform trans = null;
        foreach (var element in LocalMineList)
        {
            if (element.ID == item.mineId)
            {
                trans = transform.FindChild("mine0" + element.position);
                break;
            }
        }

        // Marks the slot as the player's own by comparing the occupant's name with the role's
        // name.
        selfMark.SetActive(item.name.Equals(RoleDataCenter.roleInfoData.roleInfoBean.name));


        iconClick.onClick = null;
        // This handler captures the item parameter, so it keeps the mine ID given in this call.
        iconClick.onClick = (go) =>
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("GrabMineDetailPanel", item.mineId);
        };
        vipLabel.gameObject.SetActive(true);
        vipLabel.text = string.Format("V{0}", item.viplvl);

        bgUsp.SetActive(true);
        emptySign.SetActive(false);

        nameLabel.text = string.Format("{0}", item.name);
        lvLabel.text = string.Format("Lv.{0}", item.level);

        weakenIcon.gameObject.SetActive(true);
        buffIcon.gameObject.SetActive(true);
        AddbuffIcon.gameObject.SetActive(true);
        // fatigue and addition use integer division by 100, so 2550 shows 25%; helped is
        // multiplied by 10, so 3 helpers show 30%.
        int weakenNum = produceData.fatigue / 100;
        weakenLabel.text = string.Format("{0}%", weakenNum);
        buffLabel.text = string.Format("{0}%", item.helped * 10);
        AddbuffLabel.text = string.Format("{0}%", addition / 100);


        help01.gameObject.SetActive(true);
        // Light n turns on when helped is at least n, so helped 2 lights the first two of three.
        help01.GetComponent<UISprite>().spriteName = GetShowHelpNumSpritName(1, item.helped);
        help02.gameObject.SetActive(true);
        help02.GetComponent<UISprite>().spriteName = GetShowHelpNumSpritName(2, item.helped);
        help03.gameObject.SetActive(true);
        help03.GetComponent<UISprite>().spriteName = GetShowHelpNumSpritName(3, item.helped);

    }

    private string GetShowHelpNumSpritName(int countNum, int helpNum)
    {
        if (countNum <= helpNum)
        {
            return "grabmine_assist_light";
        }
        else
        {
            return "grabmine_assist_dark";
        }
    }
}
