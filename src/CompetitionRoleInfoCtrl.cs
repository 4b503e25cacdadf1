/*
 * Fills one side of a competition battle record: portrait, name, VIP, level, total power, club,
 * pet and the heroes taken into battle. SetContent sets the win and lose marks by comparing a
 * winner uid with the role's key. SetRoleInfo fills the fields, and SetHeroListInfo lays the
 * heroes onto a fixed pool of item controls.
 */
using UnityEngine;
using System.Collections.Generic;
using SelmeVia.ChuanQi.Api;

/// <summary>
/// 竞技场战斗记录 放左边还是右边的 （包括玩家名/VIP,等级/战力，英雄头像，神兵头像）
/// </summary>
public class CompetitionRoleInfoCtrl : MonoBehaviour
{
    /// <summary>
    /// 照片
    /// </summary>
	public UIImageCtrl roleIcon;

    /// <summary>
    /// 名字
    /// </summary>
    public UILabel nameLabel;

    /// <summary>
    /// VIP信息
    /// </summary>
    public UIVIPCtrl vipCtrl;

    /// <summary>
    /// 等级
    /// </summary>
    public UILabel lvLabel;

    /// <summary>
    /// MM的战力
    /// </summary>
    public UILabel powerLabel;

	/// <summary>
	/// 帮派名字
	/// </summary>
	public UILabel clubLabel;

    /// <summary>
    /// 胜利显示
    /// </summary>
    public GameObject winPic;

    /// <summary>
    /// 失败显示
    /// </summary>
    public GameObject losePic;

    /// <summary>
    /// 出战的MM列表
    /// </summary>
    public List<ArenaHeroItemCtrl> arenaUpHeroItemList;

	public BeastIconCtrl beastIcon;
	public GameObject beastLockMark;

	public GameObject hidePartWhenDefault;
    /// <summary>
    /// ContestRoleInfo
    /// </summary>
    /// <param name="roleInfo">Role info.</param>
    /// <param name="uid">Uid.</param>
    public void SetContent(ContestRoleInfo roleInfo, long uid = 0)
    {
        // A uid of 0 means there is no result, so both marks are hidden. Otherwise this side wins
        // only when uid equals roleInfo.roleKey, and losePic is set to the opposite of winPic, so
        // a null role shows as a loss.
        if (uid == 0)
        {
            SetRoleInfo(roleInfo);
            winPic.SetActive(false);
            losePic.SetActive(false);
        }
        else
        {
            SetRoleInfo(roleInfo);
            if (roleInfo != null && uid == roleInfo.roleKey)
            {
                winPic.SetActive(true);
            }else
            {
                winPic.SetActive(false);
            }
            losePic.SetActive(!winPic.activeSelf);
        }
    }

    /// <summary>
    /// 设置玩家信息
    /// </summary>
    /// <param name="roleInfo">Role info.</param>
    private void SetRoleInfo(ContestRoleInfo roleInfo)
    {
		// A null role hides hidePartWhenDefault and sets the portrait to a fixed image ID, then
		// returns without touching the other fields.
		if (roleInfo == null)
		{
			hidePartWhenDefault.SetActive(false);
            roleIcon.SetImage(9017001);
			
			return;
		}
		hidePartWhenDefault.SetActive(true);

		roleIcon.SetImage( roleInfo.image);
        nameLabel.text = roleInfo.roleName;
		if (vipCtrl != null)
		{
			vipCtrl.SetVIP(roleInfo.roleVip);
		}
		lvLabel.text = "LV." + roleInfo.roleLevel.ToString();

		// The shown power is summed from each hero's fightPower into a long; for example, heroes
		// with 1200 and 3400 show 4600.
		long power = 0;
        for (int i = 0; i < roleInfo.heroInfoList.Count; i++)
        {
            power += roleInfo.heroInfoList[i].fightPower;
        }

        powerLabel.text = power.ToString();

		if (clubLabel != null)
		{
			if (string.IsNullOrEmpty(roleInfo.clubName))
			{
				// An empty or null club name shows the localized no-club text instead.
				clubLabel.text = StormLocalization.Get("role_no_club");
			}
			else
			{
				clubLabel.text = roleInfo.clubName;
			}
		}

		// A petid above 0 shows that pet's icon. A petid of 0 or below empties the icon and shows
		// the lock mark.
		if (roleInfo.petid > 0)
		{
			beastLockMark.SetActive(false);
			beastIcon.SetIcon((int)roleInfo.petid, 0);
		}
		else
		{
			beastIcon.SetEmpty();
			beastLockMark.SetActive(true);
		}

        SetHeroListInfo(roleInfo.heroInfoList);
    }

    /// <summary>
    /// 设置出战英雄列表
    /// </summary>
    /// <param name="herolist">Herolist.</param>
    private void SetHeroListInfo(List<ArenaHeroInfo> herolist)
    {
        int filledCount = 0;
        // Fills at most as many slots as there are controls, and any extra heroes are not shown.
        // For example, 3 heroes and 5 controls fill slots 0 to 2, and the second loop hides slots
        // 3 and 4.
        for (int i = 0; i < Mathf.Min(herolist.Count, arenaUpHeroItemList.Count); i++)
        {
            filledCount++;
            arenaUpHeroItemList[i].gameObject.SetActive(true);
            var templateHeroVO = HeroTemplateVODataCenter.GetTemplateVO(herolist[i].heroId);
            // A hero with no template still counts toward filledCount, so its slot stays active
            // but SetData is not called for it.
            if (templateHeroVO == null)
            {
                continue;
            }
            arenaUpHeroItemList[i].SetData(templateHeroVO,
                                           herolist[i].lv,
                                           herolist[i].traitLv,
                                           herolist[i].fightPower);
        }

        //其他的設置為不顯示
        for (int i = filledCount; i < arenaUpHeroItemList.Count; i++)
        {
            arenaUpHeroItemList[i].gameObject.SetActive(false);
        }
    }
}
