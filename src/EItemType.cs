using UnityEngine;

/// <summary>
/// Values match item types in reward and shop data; VipPrivilegeTipCtrl uses NormalItem for the
/// speed-up shop lookup.
/// </summary>
public enum EItemType 
{
	Gold = 1,//（金币）
	Diamond = 2,//（钻石）
	HeroExp = 3,//(高级经验丹)
	PlayerExp = 4,//(基础经验药)
	Strength = 5,//(体力)
	Energy = 6,//(精力)
	Honor = 7,//（竞技场声望）
	NormalItem = 8,//（道具）
	EquipmentAndDebris = 9,//(装备或装备碎片)
	HeroDebris = 10,//(武将碎片)
	Hero = 11,//(武将)
	GoodieBag = 12,//(随机宝箱)
	ExpItem = 13,//(经验道具)
	ornaments = 14,                           //饰品
	herosoul = 15,                            //武将灵魂
	vipnumber = 16,                           //增加次数的道具
	flag = 17,                                //寻仙令
	ActivityCondition = 18,                   //活动条件
	Essence = 19,                             //武将精华
    ClubContribute = 20,                      //军团贡献值
    OwnFeats = 21,                            //个人功勋
    ClubExp = 22,                             //军团经验
    GoldPetScore = 23,                        //金狮商店代币
    GoldJiFen = 24,                           //金狮活动积分
    ArtifactSsence = 25,                      //法宝精华
    Artifact = 26,                            //法宝
    RouletteScore = 27,                       //幸运大转盘积分
    Mineral = 28,                            //矿石
	Exchange = 29,                           //兑换券
    JiFeng = 30,                             //积分

}
