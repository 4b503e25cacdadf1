using System;
using UnityEngine;

// AUTOGEN, do not modify it!



/// <summary>
/// 协议表
/// </summary>
public class NetMessageType
{

    /// <summary>
    /// 请求商城活动详细
    /// </summary>
    public const Int16 CG_Show_ActivityDetail = (Int16)10001;


    /// <summary>
    /// 请求限时招募详细
    /// </summary>
    public const Int16 CG_Show_LimitRecruitDetail = (Int16)10007;


    /// <summary>
    /// 领取奖励
    /// </summary>
    public const Int16 CG_Get_ActivityReward = (Int16)10005;


    /// <summary>
    /// 请求励精图治玩家对战
    /// </summary>
    public const Int16 CG_Activity_Pvp = (Int16)10011;


    /// <summary>
    /// 请求玩家数据
    /// </summary>
    public const Int16 CG_Exchange_Data = (Int16)10012;


    /// <summary>
    /// 请求兑换
    /// </summary>
    public const Int16 CG_Request_Exchange = (Int16)10014;


    /// <summary>
    /// 返回商城活动
    /// </summary>
    public const Int16 GC_Show_Activity = (Int16)10000;


    /// <summary>
    /// 返回商城活动详细
    /// </summary>
    public const Int16 GC_Show_ActivityDetail = (Int16)10002;


    /// <summary>
    /// 返回兑换活动详细
    /// </summary>
    public const Int16 GC_Show_ExchangeDetail = (Int16)10003;


    /// <summary>
    /// 返回神秘抽将详细
    /// </summary>
    public const Int16 GC_Show_GodGamblingDetail = (Int16)10004;


    /// <summary>
    /// 返回限时招募详细
    /// </summary>
    public const Int16 GC_Show_LimitRecruitDetail = (Int16)10008;


    /// <summary>
    /// 限时招募排行榜
    /// </summary>
    public const Int16 GC_Update_LimitRecruitRank = (Int16)10009;


    /// <summary>
    /// 限时招募领取积分
    /// </summary>
    public const Int16 GC_Update_LimitRecruitGetScore = (Int16)10010;


    /// <summary>
    /// 领取奖励
    /// </summary>
    public const Int16 GC_Get_ActivityReward = (Int16)10006;


    /// <summary>
    /// 返回玩家数据
    /// </summary>
    public const Int16 GC_Exchange_Data = (Int16)10013;


    /// <summary>
    /// 返回兑换列表
    /// </summary>
    public const Int16 GC_Request_Exchange = (Int16)10015;


    /// <summary>
    /// 打开竞技场
    /// </summary>
    public const Int16 CG_Show_Arena = (Int16)10100;


    /// <summary>
    /// 竞技场英雄
    /// </summary>
    public const Int16 CG_Show_RoleHero = (Int16)10102;


    /// <summary>
    /// 竞技场角色列表
    /// </summary>
    public const Int16 CG_Select_RoleHero = (Int16)10104;


    /// <summary>
    /// 显示布阵列表
    /// </summary>
    public const Int16 CG_Show_Arena_Embattle = (Int16)10106;


    /// <summary>
    /// 竞技场布阵
    /// </summary>
    public const Int16 CG_Arena_Embattle_Hero = (Int16)10107;


    /// <summary>
    /// 竞技场挑战
    /// </summary>
    public const Int16 CG_Challenge_Arena = (Int16)10109;


    /// <summary>
    /// 打开竞技场
    /// </summary>
    public const Int16 GC_Show_Arena = (Int16)10101;


    /// <summary>
    /// 竞技场英雄
    /// </summary>
    public const Int16 GC_Show_RoleHero = (Int16)10103;


    /// <summary>
    /// 竞技场角色列表
    /// </summary>
    public const Int16 GC_Select_RoleHero = (Int16)10105;


    /// <summary>
    /// 竞技场布阵
    /// </summary>
    public const Int16 GC_Arena_Embattle_Hero = (Int16)10108;


    /// <summary>
    /// 竞技场挑战历史
    /// </summary>
    public const Int16 GC_Arena_History = (Int16)10110;


    /// <summary>
    /// 神器装备
    /// </summary>
    public const Int16 CG_Equip_Artifact = (Int16)14202;


    /// <summary>
    /// 神器强化
    /// </summary>
    public const Int16 CG_Streng_Artifact = (Int16)11017;


    /// <summary>
    /// 神器快速强化
    /// </summary>
    public const Int16 CG_Quick_Streng_Artifact = (Int16)14204;


    /// <summary>
    /// 神器进阶
    /// </summary>
    public const Int16 CG_Advance_Artifact = (Int16)14206;


    /// <summary>
    /// 神器精炼
    /// </summary>
    public const Int16 CG_Succinct_Artifact = (Int16)14208;


    /// <summary>
    /// 神器转移
    /// 
    /// </summary>
    public const Int16 CG_Transmit_Artifact = (Int16)14210;


    /// <summary>
    /// 神器分解
    /// </summary>
    public const Int16 CG_Resolve_Artifact = (Int16)14212;


    /// <summary>
    /// 神器一键强化
    /// </summary>
    public const Int16 CG_Automatic_Streng_Artifact = (Int16)14216;


    /// <summary>
    /// 请求打开神器
    /// </summary>
    public const Int16 GC_Show_Artifact_List = (Int16)14200;


    /// <summary>
    /// 更新神器列表
    /// </summary>
    public const Int16 GC_UpDate_Artifact_List = (Int16)14201;


    /// <summary>
    /// 神器装备
    /// </summary>
    public const Int16 GC_Equip_Artifact = (Int16)14203;


    /// <summary>
    /// 神器强化
    /// </summary>
    public const Int16 GC_Streng_Artifact = (Int16)11018;


    /// <summary>
    /// 神器快速强化
    /// </summary>
    public const Int16 GC_Quick_Streng_Artifact = (Int16)14205;


    /// <summary>
    /// 神器进阶
    /// </summary>
    public const Int16 GC_Advance_Artifact = (Int16)14207;


    /// <summary>
    /// 神器精炼
    /// </summary>
    public const Int16 GC_Succinct_Artifact = (Int16)14209;


    /// <summary>
    /// 神器转移
    /// </summary>
    public const Int16 GC_Transmit_Artifact = (Int16)14211;


    /// <summary>
    /// 神器分解
    /// </summary>
    public const Int16 GC_Resolve_Artifact = (Int16)14213;


    /// <summary>
    /// 神器一键强化
    /// </summary>
    public const Int16 GC_Automatic_Streng_Artifact = (Int16)14217;


    /// <summary>
    /// 显示背包信息
    /// </summary>
    public const Int16 CG_Show_BagInfo_List = (Int16)10200;


    /// <summary>
    /// 背包整理
    /// </summary>
    public const Int16 CG_Sort_BagInfo = (Int16)10203;


    /// <summary>
    /// 按品质一键出售物品
    /// </summary>
    public const Int16 CG_BatchSell_BagInfo = (Int16)10204;


    /// <summary>
    /// 使用道具
    /// </summary>
    public const Int16 CG_UseItem_BagInfo = (Int16)10207;


    /// <summary>
    /// 合成
    /// </summary>
    public const Int16 CG_Compose_BagInfo = (Int16)10208;


    /// <summary>
    /// 装备包裹信息列表
    /// </summary>
    public const Int16 GC_Show_EquipBagInfo_List = (Int16)10201;


    /// <summary>
    /// 道具包裹信息列表
    /// </summary>
    public const Int16 GC_Show_ItemBagInfo_List = (Int16)10202;


    /// <summary>
    /// 更新装备背包信息列表
    /// </summary>
    public const Int16 GC_UpDate_EquipBagInfo_List = (Int16)10205;


    /// <summary>
    /// 更新道具包裹信息列表
    /// </summary>
    public const Int16 GC_UpDate_ItemBagInfo_List = (Int16)10206;


    /// <summary>
    /// 合成
    /// </summary>
    public const Int16 GC_Compose_BagInfo = (Int16)10209;


    /// <summary>
    /// 挑战列表
    /// </summary>
    public const Int16 CG_Get_BossList = (Int16)10300;


    /// <summary>
    /// 请求排行榜列表
    /// </summary>
    public const Int16 CG_Get_BossRanking = (Int16)10302;


    /// <summary>
    /// 挑战 Boss
    /// </summary>
    public const Int16 CG_Boss_battle = (Int16)10304;


    /// <summary>
    /// 购买挑战次数
    /// </summary>
    public const Int16 CG_Buy_BattleCount = (Int16)10307;


    /// <summary>
    /// 挑战列表
    /// </summary>
    public const Int16 GC_Get_BossList = (Int16)10301;


    /// <summary>
    /// 请求排行榜列表
    /// </summary>
    public const Int16 GC_Get_BossRanking = (Int16)10303;


    /// <summary>
    /// 挑战 Boss
    /// </summary>
    public const Int16 GC_Boss_battle = (Int16)10305;


    /// <summary>
    /// 挑战 Boss 奖励
    /// </summary>
    public const Int16 GC_Boss_battle_reward = (Int16)10306;


    /// <summary>
    /// 购买挑战次数
    /// </summary>
    public const Int16 GC_Buy_BattleCount = (Int16)10308;


    /// <summary>
    /// 请求系统广播列表
    /// </summary>
    public const Int16 CG_Get_SystemBroadcastList = (Int16)10402;


    /// <summary>
    /// 请求免费时间
    /// </summary>
    public const Int16 CG_Get_FreeTime = (Int16)10404;


    /// <summary>
    /// 广播列表
    /// </summary>
    public const Int16 GC_Get_BroadcastList = (Int16)10400;


    /// <summary>
    /// 广播
    /// </summary>
    public const Int16 GC_Get_Broadcast = (Int16)10401;


    /// <summary>
    /// 返回系统广播列表
    /// </summary>
    public const Int16 GC_Get_SystemBroadcastList = (Int16)10403;


    /// <summary>
    /// 请求领取礼包码
    /// </summary>
    public const Int16 CG_Draw_Cdk = (Int16)10500;


    /// <summary>
    /// 返回领取礼包码结果
    /// </summary>
    public const Int16 GC_Draw_Cdk = (Int16)10501;


    /// <summary>
    /// 请求充值信息
    /// </summary>
    public const Int16 CG_Charge_Info = (Int16)10600;


    /// <summary>
    /// 请求首充领取
    /// </summary>
    public const Int16 CG_Charge_First_Draw = (Int16)10602;


    /// <summary>
    /// 请求领取直购的额外礼物
    /// </summary>
    public const Int16 CG_Check_Charge_Status = (Int16)10606;


    /// <summary>
    /// 请求直购
    /// </summary>
    public const Int16 CG_Charge_Direct = (Int16)10608;


    /// <summary>
    /// 请求首充开关
    /// </summary>
    public const Int16 CG_Open_First_Charge = (Int16)10610;


    /// <summary>
    /// 请求充值开关
    /// </summary>
    public const Int16 CG_Open_Charge = (Int16)10611;


    /// <summary>
    /// 请求领取秒杀
    /// </summary>
    public const Int16 CG_Get_SeckillReward = (Int16)10613;


    /// <summary>
    /// 充值信息
    /// </summary>
    public const Int16 GC_Charge_Info = (Int16)10601;


    /// <summary>
    /// 首充领取结果
    /// </summary>
    public const Int16 GC_Charge_First = (Int16)10603;


    /// <summary>
    /// 首冲双倍信息
    /// </summary>
    public const Int16 GC_Charge_First_Double = (Int16)10604;


    /// <summary>
    /// 更新首冲双倍信息
    /// </summary>
    public const Int16 GC_Update_Charge_First_Double = (Int16)10605;


    /// <summary>
    /// 返回领取额外礼物的结果
    /// </summary>
    public const Int16 GC_Check_Charge_Status = (Int16)10607;


    /// <summary>
    /// 返回直购的结果
    /// </summary>
    public const Int16 GC_Charge_Direct = (Int16)10609;


    /// <summary>
    /// 返回秒杀充值信息
    /// </summary>
    public const Int16 GC_Get_SeckillCharge = (Int16)10612;


    /// <summary>
    /// 请求领取秒杀的结果
    /// </summary>
    public const Int16 GC_Get_SeckillReward = (Int16)10614;


    /// <summary>
    /// 请求充值手续费信息
    /// </summary>
    public const Int16 CG_Show_ChargeFee = (Int16)15100;


    /// <summary>
    /// 请求抢充值手续费
    /// </summary>
    public const Int16 CG_Rob_ChargeFee = (Int16)15102;


    /// <summary>
    /// 请求点击金额修改
    /// </summary>
    public const Int16 CG_Click_Best_ChargeFee = (Int16)15104;


    /// <summary>
    /// 充值手续费信息
    /// </summary>
    public const Int16 GC_Show_ChargeFee = (Int16)15101;


    /// <summary>
    /// 抢充值费用结果
    /// </summary>
    public const Int16 GC_Rob_ChargeFee = (Int16)15103;


    /// <summary>
    /// 返回手续费点击金额的修改
    /// </summary>
    public const Int16 GC_Click_Best_ChargeFee = (Int16)15105;


    /// <summary>
    /// 返回活动倒计时
    /// </summary>
    public const Int16 GC_ChargeFee_Time = (Int16)15106;


    /// <summary>
    /// 获取爬塔信息
    /// </summary>
    public const Int16 CG_Get_ClimbInfo = (Int16)10700;


    /// <summary>
    /// 请求排行榜
    /// </summary>
    public const Int16 CG_Get_ClimbRanking = (Int16)10704;


    /// <summary>
    /// 购买珍品
    /// </summary>
    public const Int16 CG_Buy_Precious = (Int16)10706;


    /// <summary>
    /// 扫荡层关
    /// </summary>
    public const Int16 CG_Sweep_Steps = (Int16)10708;


    /// <summary>
    /// 重置爬塔
    /// </summary>
    public const Int16 CG_Reset_Climb = (Int16)10710;


    /// <summary>
    /// 选择爬塔属性
    /// </summary>
    public const Int16 CG_Select_Att = (Int16)10712;


    /// <summary>
    /// 挑战神话之塔
    /// </summary>
    public const Int16 CG_Dekaron_HiddenPass = (Int16)10714;


    /// <summary>
    /// 挑战圣域之塔
    /// </summary>
    public const Int16 CG_Dekaron_Pass = (Int16)10716;


    /// <summary>
    /// 获取爬塔奖励
    /// </summary>
    public const Int16 CG_Pass_Reward = (Int16)10718;


    /// <summary>
    /// 返回爬塔单层信息
    /// </summary>
    public const Int16 GC_Climb_StepsInfo = (Int16)10701;


    /// <summary>
    /// 返回种族点和重置信息
    /// </summary>
    public const Int16 GC_Climb_ExpandInfo = (Int16)10702;


    /// <summary>
    /// 返回其他爬塔信息
    /// </summary>
    public const Int16 GC_Climb_Info = (Int16)10703;


    /// <summary>
    /// 请求排行榜
    /// </summary>
    public const Int16 GC_Get_ClimbRanking = (Int16)10705;


    /// <summary>
    /// 购买珍品
    /// </summary>
    public const Int16 GC_Buy_Precious = (Int16)10707;


    /// <summary>
    /// 扫荡层关
    /// </summary>
    public const Int16 GC_Sweep_Steps = (Int16)10709;


    /// <summary>
    /// 重置爬塔
    /// </summary>
    public const Int16 GC_Reset_Climb = (Int16)10711;


    /// <summary>
    /// 选择属性
    /// </summary>
    public const Int16 GC_Select_Att = (Int16)10713;


    /// <summary>
    /// 挑战神话之塔
    /// </summary>
    public const Int16 GC_Dekaron_HiddenPass = (Int16)10715;


    /// <summary>
    /// 挑战圣域之塔
    /// </summary>
    public const Int16 GC_Dekaron_Pass = (Int16)10717;


    /// <summary>
    /// 返回爬塔奖励
    /// </summary>
    public const Int16 GC_Pass_Reward = (Int16)10719;


    /// <summary>
    /// 加入军团
    /// </summary>
    public const Int16 CG_Enter_Club = (Int16)20000;


    /// <summary>
    /// 退出军团
    /// </summary>
    public const Int16 CG_Out_Club = (Int16)20008;


    /// <summary>
    /// 请求军团列表
    /// </summary>
    public const Int16 CG_Get_Club_List = (Int16)20010;


    /// <summary>
    /// 请求军团信息
    /// </summary>
    public const Int16 CG_Show_Club_Info = (Int16)20012;


    /// <summary>
    /// 申请加入
    /// </summary>
    public const Int16 CG_Join_Club = (Int16)20014;


    /// <summary>
    /// 刷新名字
    /// </summary>
    public const Int16 CG_ReFresh_Club_Name = (Int16)20016;


    /// <summary>
    /// 创建军团
    /// </summary>
    public const Int16 CG_Create_Club = (Int16)20018;


    /// <summary>
    /// 搜索军团
    /// </summary>
    public const Int16 CG_Search_Club = (Int16)20020;


    /// <summary>
    /// 请求军团成员信息
    /// </summary>
    public const Int16 CG_Get_Club_Member_Info = (Int16)20022;


    /// <summary>
    /// 请求申请军团列表信息
    /// </summary>
    public const Int16 CG_Get_Apply_Info = (Int16)20024;


    /// <summary>
    /// 军长修改军团名称
    /// </summary>
    public const Int16 CG_Modify_Club_Name = (Int16)20026;


    /// <summary>
    /// 军长修改军团公告
    /// </summary>
    public const Int16 CG_Modify_Club_Notice = (Int16)20028;


    /// <summary>
    /// 修改军团宣言
    /// </summary>
    public const Int16 CG_Modify_Club_Affiche = (Int16)20030;


    /// <summary>
    /// 修改军团申请状态
    /// </summary>
    public const Int16 CG_Modify_Club_Apply = (Int16)20032;


    /// <summary>
    /// 请求贡献状态
    /// </summary>
    public const Int16 CG_Get_Contribute_State = (Int16)20034;


    /// <summary>
    /// 获取积分宝箱奖励
    /// </summary>
    public const Int16 CG_Get_Score_Reward = (Int16)20036;


    /// <summary>
    /// 申请贡献
    /// </summary>
    public const Int16 CG_Contribution = (Int16)20038;


    /// <summary>
    /// 退出军团
    /// </summary>
    public const Int16 CG_Quit_Club = (Int16)20040;


    /// <summary>
    /// 开除军团
    /// </summary>
    public const Int16 CG_Evict_Club = (Int16)20042;


    /// <summary>
    /// 军长卸任
    /// </summary>
    public const Int16 CG_Abdicate_Club = (Int16)20044;


    /// <summary>
    /// 领取职位
    /// </summary>
    public const Int16 CG_Replace_Lead = (Int16)20046;


    /// <summary>
    /// 接受申请
    /// </summary>
    public const Int16 CG_Accept_Apply = (Int16)20048;


    /// <summary>
    /// 拒绝申请
    /// </summary>
    public const Int16 CG_Reject_Apply = (Int16)20050;


    /// <summary>
    /// 请求贡献排行榜
    /// </summary>
    public const Int16 CG_Show_Club_Rank = (Int16)20052;


    /// <summary>
    /// 查找军团编号
    /// </summary>
    public const Int16 CG_Get_Club_Id = (Int16)20054;


    /// <summary>
    /// 任命副军长
    /// </summary>
    public const Int16 CG_Appoint_ViceLead = (Int16)20056;


    /// <summary>
    /// 撤销副军长
    /// </summary>
    public const Int16 CG_Cancle_ViceLead = (Int16)20058;


    /// <summary>
    /// 解散军团
    /// </summary>
    public const Int16 CG_Dissolve_Club = (Int16)20060;


    /// <summary>
    /// 军团boss信息
    /// </summary>
    public const Int16 CG_CLUBBOSS_DATA = (Int16)20062;


    /// <summary>
    /// 军团挑战boss
    /// </summary>
    public const Int16 CG_CLUBBOSS_DARE = (Int16)20064;


    /// <summary>
    /// 伤害排行榜
    /// </summary>
    public const Int16 CG_HURT_RANK_DATA = (Int16)20066;


    /// <summary>
    /// 军团伤害排行榜
    /// </summary>
    public const Int16 CG_CLUB_HURT_RANK_DATA = (Int16)20068;


    /// <summary>
    /// 购买军团副本挑战数
    /// </summary>
    public const Int16 CG_BUY_DARE_NUM = (Int16)20070;


    /// <summary>
    /// 通知进入军团
    /// </summary>
    public const Int16 GC_Enter_Club = (Int16)20001;


    /// <summary>
    /// 发送军团信息
    /// </summary>
    public const Int16 GC_Load_Club_Info = (Int16)20002;


    /// <summary>
    /// 发送军团日志信息
    /// </summary>
    public const Int16 GC_Load_Club_Log_Info = (Int16)20003;


    /// <summary>
    /// 更新军团信息
    /// </summary>
    public const Int16 GC_Update_Club_Info = (Int16)20004;


    /// <summary>
    /// 更新军团公告信息
    /// </summary>
    public const Int16 GC_Update_Club_Notice_Info = (Int16)20005;


    /// <summary>
    /// 更新我的军团信息
    /// </summary>
    public const Int16 GC_Update_My_Club_Info = (Int16)20006;


    /// <summary>
    /// 更新军团日志信息
    /// </summary>
    public const Int16 GC_Update_Club_Log_Info = (Int16)20007;


    /// <summary>
    /// 退出军团
    /// </summary>
    public const Int16 GC_Out_Club = (Int16)20009;


    /// <summary>
    /// 返回军团列表
    /// </summary>
    public const Int16 GC_Club_List_Info = (Int16)20011;


    /// <summary>
    /// 返回军团详细信息
    /// </summary>
    public const Int16 GC_Show_Club_Info = (Int16)20013;


    /// <summary>
    /// 返回申请加入结果
    /// </summary>
    public const Int16 GC_Join_Club = (Int16)20015;


    /// <summary>
    /// 返回刷新名字结果
    /// </summary>
    public const Int16 GC_ReFresh_Club_Name = (Int16)20017;


    /// <summary>
    /// 返回创建军团的结果
    /// </summary>
    public const Int16 GC_Create_Club = (Int16)20019;


    /// <summary>
    /// 返回搜索结果
    /// </summary>
    public const Int16 GC_Search_Club = (Int16)20021;


    /// <summary>
    /// 返回军团成员列表
    /// </summary>
    public const Int16 GC_Get_Club_Member_Info = (Int16)20023;


    /// <summary>
    /// 返回申请军团列表
    /// </summary>
    public const Int16 GC_Get_Apply_Info = (Int16)20025;


    /// <summary>
    /// 返回军团名称
    /// </summary>
    public const Int16 GC_Modify_Club_Name = (Int16)20027;


    /// <summary>
    /// 返回军团公告
    /// </summary>
    public const Int16 GC_Modify_Club_Notice = (Int16)20029;


    /// <summary>
    /// 返回军团宣言
    /// </summary>
    public const Int16 GC_Modify_Club_Affiche = (Int16)20031;


    /// <summary>
    /// 返回申请状态
    /// </summary>
    public const Int16 GC_Modify_Club_Apply = (Int16)20033;


    /// <summary>
    /// 返回贡献状态
    /// </summary>
    public const Int16 GC_Get_Contribute_State = (Int16)20035;


    /// <summary>
    /// 返回获取积分宝箱
    /// </summary>
    public const Int16 GC_Get_Score_Reward = (Int16)20037;


    /// <summary>
    /// 返回贡献
    /// </summary>
    public const Int16 GC_Contribution = (Int16)20039;


    /// <summary>
    /// 返回退出结果
    /// </summary>
    public const Int16 GC_Quit_Club = (Int16)20041;


    /// <summary>
    /// 返回开除结果
    /// </summary>
    public const Int16 GC_Evict_Club = (Int16)20043;


    /// <summary>
    /// 返回军长卸任结果
    /// </summary>
    public const Int16 GC_Abdicate_Club = (Int16)20045;


    /// <summary>
    /// 返回职位调整结果
    /// </summary>
    public const Int16 GC_Replace_Lead = (Int16)20047;


    /// <summary>
    /// 返回接受结果
    /// </summary>
    public const Int16 GC_Accept_Apply = (Int16)20049;


    /// <summary>
    /// 返回拒绝结果
    /// </summary>
    public const Int16 GC_Reject_Apply = (Int16)20051;


    /// <summary>
    /// 返回贡献排行榜
    /// </summary>
    public const Int16 GC_Show_Club_Rank = (Int16)20053;


    /// <summary>
    /// 返回军团编号
    /// </summary>
    public const Int16 GC_Get_Club_Id = (Int16)20055;


    /// <summary>
    /// 返回任命副军团长
    /// </summary>
    public const Int16 GC_Appoint_ViceLead = (Int16)20057;


    /// <summary>
    /// 返回撤销副军团长
    /// </summary>
    public const Int16 GC_Cancle_ViceLead = (Int16)20059;


    /// <summary>
    /// 返回军团解散结果
    /// </summary>
    public const Int16 GC_Dissolve_Club = (Int16)20061;


    /// <summary>
    /// 军团boss信息
    /// </summary>
    public const Int16 GC_CLUBBOSS_DATA = (Int16)20063;


    /// <summary>
    /// 返回挑战BOSS结果
    /// </summary>
    public const Int16 GC_CLUBBOSS_DARE = (Int16)20065;


    /// <summary>
    /// 排行榜
    /// </summary>
    public const Int16 GC_HURT_RANK_DATA = (Int16)20067;


    /// <summary>
    /// 军团伤害排行榜
    /// </summary>
    public const Int16 GC_CLUB_HURT_RANK_DATA = (Int16)20069;


    /// <summary>
    /// 购买次数
    /// </summary>
    public const Int16 GC_BUY_DARE_NUM = (Int16)20071;


    /// <summary>
    /// 进入战场
    /// </summary>
    public const Int16 CG_Club_Enter_Battle = (Int16)21000;


    /// <summary>
    /// 购买挑战次数
    /// </summary>
    public const Int16 CG_Club_BuyChallenge_Info = (Int16)21003;


    /// <summary>
    /// 通关关卡
    /// </summary>
    public const Int16 CG_Club_Level_Info = (Int16)21005;


    /// <summary>
    /// 军团助战鼓舞
    /// </summary>
    public const Int16 CG_Club_Battle_Inspire = (Int16)21007;


    /// <summary>
    /// 显示军团助战鼓舞
    /// </summary>
    public const Int16 CG_Club_Battle_Show_Inspire = (Int16)21009;


    /// <summary>
    /// 带入军团助战英雄
    /// </summary>
    public const Int16 CG_Club_Help_Hero = (Int16)21012;


    /// <summary>
    /// 显示军团助战英雄
    /// </summary>
    public const Int16 CG_Club_Get_Help_Hero = (Int16)21030;


    /// <summary>
    /// 上阵首领军团助战英雄
    /// </summary>
    public const Int16 CG_Club_Help_Hero_Up = (Int16)21015;


    /// <summary>
    /// 下阵首领军团助战英雄
    /// </summary>
    public const Int16 CG_Club_Help_Hero_Down = (Int16)21016;


    /// <summary>
    /// 显示军团助战英雄
    /// </summary>
    public const Int16 CG_Club_Battle_Show_Help_Hero = (Int16)21017;


    /// <summary>
    /// 获取声望
    /// </summary>
    public const Int16 CG_Club_Battle_Status = (Int16)21020;


    /// <summary>
    /// 比武竞技排名
    /// </summary>
    public const Int16 CG_Club_Battle_Rank = (Int16)21022;


    /// <summary>
    /// PVE英雄装备
    /// </summary>
    public const Int16 CG_Club_Battle_Pve_HeroIn = (Int16)21024;


    /// <summary>
    /// PVP英雄装备
    /// </summary>
    public const Int16 CG_Club_Battle_Pvp_HeroIn = (Int16)21025;


    /// <summary>
    /// 挑战
    /// </summary>
    public const Int16 CG_Club_Battle_Challenge = (Int16)21027;


    /// <summary>
    /// 通知进入战场
    /// </summary>
    public const Int16 GC_Club_Enter_Battle = (Int16)21001;


    /// <summary>
    /// 排行榜信息
    /// </summary>
    public const Int16 GC_Club_Pvp_Rank = (Int16)21002;


    /// <summary>
    /// 通知购买次数
    /// </summary>
    public const Int16 GC_Club_BuyChallenge_Info = (Int16)21004;


    /// <summary>
    /// 通知关卡
    /// </summary>
    public const Int16 GC_Club_Level_Info = (Int16)21006;


    /// <summary>
    /// 军团助战鼓舞
    /// </summary>
    public const Int16 GC_Club_Battle_Inspire = (Int16)21008;


    /// <summary>
    /// 军团助战鼓舞
    /// </summary>
    public const Int16 GC_Club_Battle_InspireList = (Int16)21010;


    /// <summary>
    /// 显示军团助战英雄
    /// </summary>
    public const Int16 GC_Club_HeroHelpList_Show = (Int16)21011;


    /// <summary>
    /// 带入军团助战英雄
    /// </summary>
    public const Int16 GC_Club_Help_Hero = (Int16)21014;


    /// <summary>
    /// 更新军团助战英雄
    /// </summary>
    public const Int16 GC_Club_Help_Hero_Update = (Int16)21018;


    /// <summary>
    /// 军团助战英雄下阵
    /// </summary>
    public const Int16 GC_Club_Help_Hero_Delete = (Int16)21019;


    /// <summary>
    /// 声望更新
    /// </summary>
    public const Int16 GC_Club_Battle_Status = (Int16)21021;


    /// <summary>
    /// 比武竞技排名
    /// </summary>
    public const Int16 GC_Club_Battle_Rank = (Int16)21023;


    /// <summary>
    /// 英雄装备
    /// </summary>
    public const Int16 GC_Club_Battle_HeroIn = (Int16)21026;


    /// <summary>
    /// 挑战
    /// </summary>
    public const Int16 GC_Club_Battle_Challenge = (Int16)21028;


    /// <summary>
    /// 首杀通知客户端
    /// </summary>
    public const Int16 GC_Club_Battle_FirstKill = (Int16)21031;


    /// <summary>
    /// 请求进入军团骰子战场
    /// </summary>
    public const Int16 CG_Club_Enter_Dice = (Int16)21032;


    /// <summary>
    /// 请求开始投骰子
    /// </summary>
    public const Int16 CG_Club_Start_Dice = (Int16)21034;


    /// <summary>
    /// 请求替换骰子
    /// </summary>
    public const Int16 CG_Club_Change_Dice = (Int16)21036;


    /// <summary>
    /// 请求骰子结算
    /// </summary>
    public const Int16 CG_Club_Accounts_Dice = (Int16)21038;


    /// <summary>
    /// 请求骰子排名
    /// </summary>
    public const Int16 CG_Club_Dice_Rank = (Int16)21040;


    /// <summary>
    /// 请求骰子是否显示
    /// </summary>
    public const Int16 CG_Club_Show_Image = (Int16)21042;


    /// <summary>
    /// 返回骰子战场信息
    /// </summary>
    public const Int16 GC_Club_Enter_Dice = (Int16)21033;


    /// <summary>
    /// 返回骰子军团最好信息
    /// </summary>
    public const Int16 GC_Club_Dice_Best = (Int16)21044;


    /// <summary>
    /// 返回骰子点数
    /// </summary>
    public const Int16 GC_Club_Start_Dice = (Int16)21035;


    /// <summary>
    /// 返回骰子点数
    /// </summary>
    public const Int16 GC_Club_Change_Dice = (Int16)21037;


    /// <summary>
    /// 返回骰子结算结果
    /// </summary>
    public const Int16 GC_Club_Accounts_Dice = (Int16)21039;


    /// <summary>
    /// 返回排名列表
    /// </summary>
    public const Int16 GC_Club_Dice_Rank = (Int16)21041;


    /// <summary>
    /// 返回骰子是否显示
    /// </summary>
    public const Int16 GC_Club_Show_Image = (Int16)21043;


    /// <summary>
    /// 发送军团浇花
    /// </summary>
    public const Int16 CG_SendClubGift = (Int16)30004;


    /// <summary>
    /// 领取浇花领取
    /// </summary>
    public const Int16 CG_GetClubGift = (Int16)30006;


    /// <summary>
    /// 请求浇花排行榜
    /// </summary>
    public const Int16 CG_Show_RoleSendGiftRank = (Int16)30008;


    /// <summary>
    /// 请求领取浇花详细
    /// </summary>
    public const Int16 CG_Show_GiftRewardInfo = (Int16)30010;


    /// <summary>
    /// 返回军团浇花信息列表
    /// </summary>
    public const Int16 GC_Load_Club_Gift_Info = (Int16)30000;


    /// <summary>
    /// 更新军团浇花领取记录
    /// </summary>
    public const Int16 GC_Update_GetClubGift = (Int16)30001;


    /// <summary>
    /// 更新我的军团花的领取情况
    /// </summary>
    public const Int16 GC_Update_MyGetClubGift = (Int16)30002;


    /// <summary>
    /// 更新军团浇花的信息
    /// </summary>
    public const Int16 GC_Update_ClubGiftInfo = (Int16)30003;


    /// <summary>
    /// 返回军团浇花结果
    /// </summary>
    public const Int16 GC_SendClubGift = (Int16)30005;


    /// <summary>
    /// 领取浇花情况
    /// </summary>
    public const Int16 GC_GetClubGift = (Int16)30007;


    /// <summary>
    /// 返回浇花排行榜
    /// </summary>
    public const Int16 GC_Show_RoleSendGiftRank = (Int16)30009;


    /// <summary>
    /// 显示领取浇花详细
    /// </summary>
    public const Int16 GC_Show_GiftRewardInfo = (Int16)30011;


    /// <summary>
    /// 请求跨服天梯主界面信息
    /// </summary>
    public const Int16 CG_Get_MainContestInfo = (Int16)14100;


    /// <summary>
    /// 请求报名跨服天梯
    /// </summary>
    public const Int16 CG_ContestSignup = (Int16)14107;


    /// <summary>
    /// 请求跨服天梯下注
    /// </summary>
    public const Int16 CG_Contest_Betting = (Int16)14109;


    /// <summary>
    /// 请求获取跨服天梯报名战力前20名
    /// </summary>
    public const Int16 CG_Get_SignupRoleList = (Int16)14110;


    /// <summary>
    /// 请求跨服天梯个人赛程
    /// </summary>
    public const Int16 CG_Get_SelfScheduleInfo = (Int16)14112;


    /// <summary>
    /// 请求修改跨服天梯个人英雄列表
    /// </summary>
    public const Int16 CG_Update_SelfHeroList = (Int16)14114;


    /// <summary>
    /// 请求获取上一场战报和胜场
    /// </summary>
    public const Int16 CG_Get_LastContest = (Int16)14116;


    /// <summary>
    /// 请求获取自己的跨服天梯记录
    /// </summary>
    public const Int16 CG_Get_SelfContest = (Int16)14118;


    /// <summary>
    /// 请求获取跨服天梯声望等状态
    /// </summary>
    public const Int16 CG_Get_ContestStatus = (Int16)14121;


    /// <summary>
    /// 请求获取跨服天梯排名奖励
    /// </summary>
    public const Int16 CG_Get_ContestReward = (Int16)14123;


    /// <summary>
    /// 请求开启跨服天梯
    /// </summary>
    public const Int16 CG_Get_ContestOpen = (Int16)14103;


    /// <summary>
    /// 返回跨服天梯主界面信息
    /// </summary>
    public const Int16 GC_Get_MainContestInfo = (Int16)14102;


    /// <summary>
    /// 返回上一名次和历史最高名次
    /// </summary>
    public const Int16 GC_Get_HistroyHigh = (Int16)14101;


    /// <summary>
    /// 返回获取剩余时间
    /// </summary>
    public const Int16 GC_Get_Eliminate = (Int16)14105;


    /// <summary>
    /// 返回获取海选剩余时间
    /// </summary>
    public const Int16 GC_Get_Audition = (Int16)14106;


    /// <summary>
    /// 返回报名跨服天梯
    /// </summary>
    public const Int16 GC_ContestSignup = (Int16)14108;


    /// <summary>
    /// 返回跨服天梯下注
    /// </summary>
    public const Int16 GC_Contest_Betting = (Int16)14120;


    /// <summary>
    /// 返回获取跨服天梯报名战力前20名
    /// </summary>
    public const Int16 GC_Get_SignupRoleList = (Int16)14111;


    /// <summary>
    /// 返回跨服天梯个人赛程
    /// </summary>
    public const Int16 GC_Get_SelfScheduleInfo = (Int16)14113;


    /// <summary>
    /// 返回修改跨服天梯个人英雄列表
    /// </summary>
    public const Int16 GC_Update_SelfHeroList = (Int16)14115;


    /// <summary>
    /// 返回获取上一场战报和胜场
    /// </summary>
    public const Int16 GC_Get_LastContest = (Int16)14117;


    /// <summary>
    /// 返回获取自己的跨服天梯记录
    /// </summary>
    public const Int16 GC_Get_SelfContest = (Int16)14119;


    /// <summary>
    /// 返回获取跨服天梯声望等状态
    /// </summary>
    public const Int16 GC_Get_ContestStatus = (Int16)14122;


    /// <summary>
    /// 返回获取跨服天梯排名奖励
    /// </summary>
    public const Int16 GC_Get_ContestReward = (Int16)14124;


    /// <summary>
    /// 返回开启跨服天梯
    /// </summary>
    public const Int16 GC_Get_ContestOpen = (Int16)14104;


    /// <summary>
    /// 请求邮件
    /// </summary>
    public const Int16 CG_Get_EmailList = (Int16)10900;


    /// <summary>
    /// 请求阅读
    /// </summary>
    public const Int16 CG_Read_Email = (Int16)10903;


    /// <summary>
    /// 请求附件
    /// </summary>
    public const Int16 CG_Receive_Annex = (Int16)10905;


    /// <summary>
    /// 请求删除
    /// </summary>
    public const Int16 CG_Delete_Email = (Int16)10907;


    /// <summary>
    /// 返回邮件列表
    /// </summary>
    public const Int16 GC_Get_Email_List = (Int16)10901;


    /// <summary>
    /// 更新邮件列表
    /// </summary>
    public const Int16 GC_UpDate_Email_List = (Int16)10902;


    /// <summary>
    /// 返回是否阅读了邮件
    /// </summary>
    public const Int16 GC_Read_Email = (Int16)10904;


    /// <summary>
    /// 返回是否收取了附件
    /// </summary>
    public const Int16 GC_Receive_Annex = (Int16)10906;


    /// <summary>
    /// 返回是否删除了邮件
    /// </summary>
    public const Int16 GC_Delete_Email = (Int16)10908;


    /// <summary>
    /// 装备装备
    /// </summary>
    public const Int16 CG_Dress_Equip = (Int16)11000;


    /// <summary>
    /// 卸装备
    /// </summary>
    public const Int16 CG_Unsnatch_Equip = (Int16)11002;


    /// <summary>
    /// 一键穿装备
    /// </summary>
    public const Int16 CG_QuickDress_Equip = (Int16)11004;


    /// <summary>
    /// 强化
    /// </summary>
    public const Int16 CG_Streng_Equip = (Int16)11006;


    /// <summary>
    /// 快速强化
    /// </summary>
    public const Int16 CG_QuickStreng_Equip = (Int16)11008;


    /// <summary>
    /// 请求装备精炼信息
    /// </summary>
    public const Int16 CG_Succinct_Equip = (Int16)11011;


    /// <summary>
    /// 装备精炼确认
    /// </summary>
    public const Int16 CG_SuccinctConfirm_Equip = (Int16)11013;


    /// <summary>
    /// 请求进阶等级
    /// </summary>
    public const Int16 CG_SuccinctPromotion_Equip = (Int16)11015;


    /// <summary>
    /// 通知装备信息
    /// </summary>
    public const Int16 GC_Dress_Equip = (Int16)11001;


    /// <summary>
    /// 卸下装备返回
    /// </summary>
    public const Int16 GC_Unsnatch_Equip = (Int16)11003;


    /// <summary>
    /// 快速穿装备
    /// </summary>
    public const Int16 GC_QuickDress_Equip = (Int16)11005;


    /// <summary>
    /// 通知强化
    /// </summary>
    public const Int16 GC_Streng_Equip = (Int16)11007;


    /// <summary>
    /// 通知快速强化
    /// </summary>
    public const Int16 GC_QuickStreng_Equip = (Int16)11009;


    /// <summary>
    /// 装备精炼
    /// </summary>
    public const Int16 GC_Equip_SuccinctInfo = (Int16)11010;


    /// <summary>
    /// 装备精炼返回
    /// </summary>
    public const Int16 GC_Succinct_Equip = (Int16)11012;


    /// <summary>
    /// 新精炼属性
    /// </summary>
    public const Int16 GC_SuccinctConfirm_Equip = (Int16)11014;


    /// <summary>
    /// 精炼进阶结果返回
    /// </summary>
    public const Int16 GC_SuccinctPromotion_Equip = (Int16)11016;


    /// <summary>
    /// 更新宿命信息
    /// </summary>
    public const Int16 GC_Update_HeroFate_Info = (Int16)11100;


    /// <summary>
    /// 装备符文
    /// </summary>
    public const Int16 CG_Install_Flag = (Int16)11204;


    /// <summary>
    /// 符文合成
    /// </summary>
    public const Int16 CG_Compose_Flag = (Int16)11206;


    /// <summary>
    /// 一键合成符文
    /// </summary>
    public const Int16 CG_Compose_All_Flag = (Int16)11213;


    /// <summary>
    /// 请求宠物列表
    /// </summary>
    public const Int16 CG_Get_PetList = (Int16)11215;


    /// <summary>
    /// 返回装备符文
    /// </summary>
    public const Int16 GC_Install_Flag = (Int16)11205;


    /// <summary>
    /// 返回符文升级
    /// </summary>
    public const Int16 GC_Compose_Flag = (Int16)11207;


    /// <summary>
    /// 一键合成返回
    /// </summary>
    public const Int16 GC_Compose_All_Flag = (Int16)11214;


    /// <summary>
    /// 返回宠物列表
    /// </summary>
    public const Int16 GC_Get_PetList = (Int16)11208;


    /// <summary>
    /// 更新宠物列表
    /// </summary>
    public const Int16 GC_Update_PetList = (Int16)11212;


    /// <summary>
    /// 查询符文列表
    /// </summary>
    public const Int16 GC_Get_FlagList = (Int16)11210;


    /// <summary>
    /// 更新符文列表
    /// </summary>
    public const Int16 GC_Update_FlagList = (Int16)11211;


    /// <summary>
    /// 英雄碎片列表
    /// </summary>
    public const Int16 CG_HeroFragment_ShowList = (Int16)11300;


    /// <summary>
    /// 请求合成英雄碎片
    /// </summary>
    public const Int16 CG_Compose_HeroInfo = (Int16)11305;


    /// <summary>
    /// 提升特性
    /// </summary>
    public const Int16 CG_UpTrait_HeroInfo = (Int16)11306;


    /// <summary>
    /// 请求英雄升级
    /// </summary>
    public const Int16 CG_LevelUp_HeroInfo = (Int16)11307;


    /// <summary>
    /// 材料转换
    /// </summary>
    public const Int16 CG_Convert_HeroFragment = (Int16)11309;


    /// <summary>
    /// 返回英雄碎片列表
    /// </summary>
    public const Int16 GC_HeroFragment_ShowList = (Int16)11301;


    /// <summary>
    /// 返回英雄详细列表
    /// </summary>
    public const Int16 GC_HeroDetailedList_Show = (Int16)11302;


    /// <summary>
    /// 合成返回通知
    /// </summary>
    public const Int16 GC_HeroDecomposeList = (Int16)11303;


    /// <summary>
    /// 信息详细	
    /// </summary>
    public const Int16 GC_HeroSkill_Show = (Int16)11304;


    /// <summary>
    /// 更新英雄碎片信息
    /// </summary>
    public const Int16 GC_Update_HeroFragment_Info = (Int16)11308;


    /// <summary>
    /// 材料转碎片结果返回
    /// </summary>
    public const Int16 GC_Convert_HeroFragment = (Int16)11310;


    /// <summary>
    /// 请求膜拜列表
    /// </summary>
    public const Int16 CG_Show_Worship = (Int16)11400;


    /// <summary>
    /// 请求膜拜
    /// </summary>
    public const Int16 CG_Worship = (Int16)11402;


    /// <summary>
    /// 请求公投列表
    /// </summary>
    public const Int16 CG_Show_Ballot = (Int16)11404;


    /// <summary>
    /// 请求公投
    /// </summary>
    public const Int16 CG_Ballot = (Int16)11406;


    /// <summary>
    /// 请求战力排行榜
    /// </summary>
    public const Int16 CG_Show_Ranks = (Int16)11408;


    /// <summary>
    /// 返回膜拜列表信息
    /// </summary>
    public const Int16 GC_Show_Worship = (Int16)11401;


    /// <summary>
    /// 膜拜信息
    /// </summary>
    public const Int16 GC_Worship = (Int16)11403;


    /// <summary>
    /// 公投列表信息
    /// </summary>
    public const Int16 GC_Show_Ballot = (Int16)11405;


    /// <summary>
    /// 公投结果
    /// </summary>
    public const Int16 GC_Ballot = (Int16)11407;


    /// <summary>
    /// 战力排行榜信息
    /// </summary>
    public const Int16 GC_Show_Ranks = (Int16)11409;


    /// <summary>
    /// 请求等级投资
    /// </summary>
    public const Int16 CG_Show_LevelUpFund = (Int16)11500;


    /// <summary>
    /// 激活等级基金
    /// </summary>
    public const Int16 CG_Active_LevelUpFund = (Int16)11502;


    /// <summary>
    /// 领取等级投资
    /// </summary>
    public const Int16 CG_Award_LevelUpFund = (Int16)11504;


    /// <summary>
    /// 返回等级投资列表
    /// </summary>
    public const Int16 GC_Show_LevelUpFund = (Int16)11501;


    /// <summary>
    /// 激活结果
    /// </summary>
    public const Int16 GC_Active_LevelUpFund = (Int16)11503;


    /// <summary>
    /// 领取结果
    /// </summary>
    public const Int16 GC_Award_LevelUpFund = (Int16)11505;


    /// <summary>
    /// 请求抽奖
    /// </summary>
    public const Int16 CG_Show_Lottery = (Int16)11700;


    /// <summary>
    /// 进行抽奖
    /// </summary>
    public const Int16 CG_Lottery = (Int16)11702;


    /// <summary>
    /// 请求抽奖广播信息
    /// </summary>
    public const Int16 CG_Get_Lottery_BroadCast = (Int16)11708;


    /// <summary>
    /// 返回抽奖
    /// </summary>
    public const Int16 GC_Show_Lottery = (Int16)11701;


    /// <summary>
    /// 抽奖结果
    /// </summary>
    public const Int16 GC_Lottery = (Int16)11703;


    /// <summary>
    /// 抽奖广播信息
    /// </summary>
    public const Int16 GC_Get_Lottery_BroadCast = (Int16)11709;


    /// <summary>
    /// 请求购买
    /// </summary>
    public const Int16 CG_Buy_Mall = (Int16)11801;


    /// <summary>
    /// 显示列表
    /// </summary>
    public const Int16 GC_Show_Mall_List = (Int16)11800;


    /// <summary>
    /// 商城购买结果
    /// </summary>
    public const Int16 GC_Buy_Mall = (Int16)11802;


    /// <summary>
    /// 财神送仙币
    /// </summary>
    public const Int16 CG_Mammon_Betting = (Int16)11900;


    /// <summary>
    /// 财神到广播
    /// </summary>
    public const Int16 CG_Mammon_Broad = (Int16)11902;


    /// <summary>
    /// 返回财神送仙币结果
    /// </summary>
    public const Int16 GC_Mammon_Betting = (Int16)11901;


    /// <summary>
    /// 返回财神到广播
    /// </summary>
    public const Int16 GC_Mammon_Broad = (Int16)11903;


    /// <summary>
    /// 返回财神信息
    /// </summary>
    public const Int16 GC_Get_MammonInfo = (Int16)11904;


    /// <summary>
    /// 请求资源争夺战象初始化信息
    /// </summary>
    public const Int16 CG_Tab_Data = (Int16)14600;


    /// <summary>
    /// 请求资源争夺战象地图征战信息
    /// </summary>
    public const Int16 CG_Mine_Data = (Int16)14602;


    /// <summary>
    /// 请求资源争夺战象地图-角色占领矿战斗
    /// </summary>
    public const Int16 CG_Mine_Occupy = (Int16)14604;


    /// <summary>
    /// 请求资源争夺战象地图-角色协助占领矿战斗
    /// </summary>
    public const Int16 CG_Mine_Help = (Int16)14606;


    /// <summary>
    /// 请求资源争夺战象地图-角色放弃矿
    /// </summary>
    public const Int16 CG_Mine_Kick = (Int16)14608;


    /// <summary>
    /// 请求资源争夺战象地图-角色放弃该矿
    /// </summary>
    public const Int16 CG_Mine_GiveUp = (Int16)14612;


    /// <summary>
    /// 请求资源争夺战象地图-角色放弃得到矿助战
    /// </summary>
    public const Int16 CG_Mine_Helper_GiveUp = (Int16)14620;


    /// <summary>
    /// 请求资源争夺战象地图-角色协助经验加速占理智条
    /// </summary>
    public const Int16 CG_Mine_SetTime = (Int16)14610;


    /// <summary>
    /// 请求资源争夺战象地图-角色获取占领矿奖励
    /// </summary>
    public const Int16 CG_Mine_Loot = (Int16)14614;


    /// <summary>
    /// 请求反击
    /// </summary>
    public const Int16 CG_Mine_BeatBack = (Int16)14616;


    /// <summary>
    /// 请求反击信息
    /// </summary>
    public const Int16 CG_Mine_LogData = (Int16)14618;


    /// <summary>
    /// 返回资源争夺战 象-地图界面信息
    /// </summary>
    public const Int16 GC_Tab_Data = (Int16)14601;


    /// <summary>
    /// 返回资源争夺战-征战信息
    /// </summary>
    public const Int16 GC_Mine_Data = (Int16)14603;


    /// <summary>
    /// 返回资源争夺战 象-角色占领战斗结果
    /// </summary>
    public const Int16 GC_Mine_Occupy = (Int16)14605;


    /// <summary>
    /// 返回资源争夺战矿 -角色协助占领战斗结果
    /// </summary>
    public const Int16 GC_Mine_Help = (Int16)14607;


    /// <summary>
    /// 返回资源争夺战矿 -角色放弃矿
    /// </summary>
    public const Int16 GC_Mine_Kick = (Int16)14609;


    /// <summary>
    /// 返回资源争夺战矿-角色放弃该矿
    /// </summary>
    public const Int16 GC_Mine_GiveUp = (Int16)14613;


    /// <summary>
    /// 返回资源争夺战矿-角色放弃得到矿助战
    /// </summary>
    public const Int16 GC_Mine_Helper_GiveUp = (Int16)14621;


    /// <summary>
    /// 返回资源争夺战矿 -角色协助经验加速
    /// </summary>
    public const Int16 GC_Mine_SetTime = (Int16)14611;


    /// <summary>
    /// 返回资源争夺战矿-反击信息
    /// </summary>
    public const Int16 GC_Mine_MyLog = (Int16)14619;


    /// <summary>
    /// 领取招财卡
    /// </summary>
    public const Int16 CG_Get_MonthCard = (Int16)12001;


    /// <summary>
    /// 返回招财卡信息
    /// </summary>
    public const Int16 GC_Show_MonthCard_Info = (Int16)12000;


    /// <summary>
    /// 更新招财卡信息
    /// </summary>
    public const Int16 GC_Update_MonthCard_Info = (Int16)12002;


    /// <summary>
    /// 请求神秘商店
    /// </summary>
    public const Int16 CG_Show_MysteryShop = (Int16)12100;


    /// <summary>
    /// 请求刷新神秘商店
    /// </summary>
    public const Int16 CG_Refresh_MysteryShop = (Int16)12101;


    /// <summary>
    /// 请求购买神秘商店
    /// </summary>
    public const Int16 CG_Buy_MysteryShop = (Int16)12104;


    /// <summary>
    /// 客户端请求打开神秘商店
    /// </summary>
    public const Int16 GC_Show_MysteryShop = (Int16)12102;


    /// <summary>
    /// 神秘商店列表
    /// </summary>
    public const Int16 GC_MysteryShop_List = (Int16)12103;


    /// <summary>
    /// 神秘商店购买返回
    /// </summary>
    public const Int16 GC_Buy_MysteryShop = (Int16)12105;


    /// <summary>
    /// 服务器保存客户端新手状态
    /// </summary>
    public const Int16 CG_Sync_Newguide = (Int16)12200;


    /// <summary>
    /// 刷新客户端新手状态
    /// </summary>
    public const Int16 GC_Load_Newguide = (Int16)12201;


    /// <summary>
    /// 发送系统功能开启信息
    /// </summary>
    public const Int16 GC_Load_OpenFunction = (Int16)12202;


    /// <summary>
    /// 通知客户端系统功能开启状态变更
    /// </summary>
    public const Int16 GC_Update_OpenFunction = (Int16)12203;


    /// <summary>
    /// 通知确认系统功能开启状态
    /// </summary>
    public const Int16 GC_Check_OpenFunction = (Int16)12204;


    /// <summary>
    /// 发送开关信息
    /// </summary>
    public const Int16 GC_Offon = (Int16)12300;


    /// <summary>
    /// 更新开关信息
    /// </summary>
    public const Int16 GC_Update_Offon = (Int16)12301;


    /// <summary>
    /// 请求饰品碎片列表
    /// </summary>
    public const Int16 CG_Get_OrnamentsChipList = (Int16)12400;


    /// <summary>
    /// 请求饰品碎片详细列表
    /// </summary>
    public const Int16 CG_Get_OrnamentsList = (Int16)12403;


    /// <summary>
    /// 佩戴饰品
    /// </summary>
    public const Int16 CG_Dress_Ornaments = (Int16)12406;


    /// <summary>
    /// 卸下饰品
    /// </summary>
    public const Int16 CG_Unsnatch_Ornaments = (Int16)12408;


    /// <summary>
    /// 饰品强化
    /// </summary>
    public const Int16 CG_Streng_Ornaments = (Int16)12410;


    /// <summary>
    /// 饰品炼化
    /// </summary>
    public const Int16 CG_Refine_Ornaments = (Int16)12412;


    /// <summary>
    /// 饰品碎片合成
    /// </summary>
    public const Int16 CG_Streng_Compose = (Int16)12414;


    /// <summary>
    /// 饰品争夺-角色列表
    /// </summary>
    public const Int16 CG_Grab_RoleList = (Int16)12416;


    /// <summary>
    /// 开始争夺碎片
    /// </summary>
    public const Int16 CG_Grab_OrnamentsChip = (Int16)12418;


    /// <summary>
    /// 更新饰品碎片信息
    /// </summary>
    public const Int16 GC_UpDate_OrnamentsChipInfo_List = (Int16)12401;


    /// <summary>
    /// 获取饰品碎片信息
    /// </summary>
    public const Int16 GC_Get_OrnamentsChipInfo_List = (Int16)12402;


    /// <summary>
    /// 更新饰品信息
    /// </summary>
    public const Int16 GC_UpDate_OrnamentsInfo_List = (Int16)12404;


    /// <summary>
    /// 获取饰品信息
    /// </summary>
    public const Int16 GC_Get_OrnamentsInfo_List = (Int16)12405;


    /// <summary>
    /// 穿戴饰品返回
    /// </summary>
    public const Int16 GC_Dress_Ornaments = (Int16)12407;


    /// <summary>
    /// 卸下饰品
    /// </summary>
    public const Int16 GC_Unsnatch_Ornaments = (Int16)12409;


    /// <summary>
    /// 饰品强化返回
    /// </summary>
    public const Int16 GC_Streng_Ornaments = (Int16)12411;


    /// <summary>
    /// 饰品炼化返回
    /// </summary>
    public const Int16 GC_Refine_Ornaments = (Int16)12413;


    /// <summary>
    /// 饰品合成结果
    /// </summary>
    public const Int16 GC_Compose_Ornaments = (Int16)12415;


    /// <summary>
    /// 返回饰品争夺-角色列表
    /// </summary>
    public const Int16 GC_Grab_RoleInfoList = (Int16)12417;


    /// <summary>
    /// 抢夺碎片的结果
    /// </summary>
    public const Int16 GC_Grab_Result = (Int16)12419;


    /// <summary>
    /// 请求活力系统信息
    /// </summary>
    public const Int16 CG_Show_Physical = (Int16)12500;


    /// <summary>
    /// 通知免费增加活力
    /// </summary>
    public const Int16 CG_Free_Add_Physical = (Int16)12503;


    /// <summary>
    /// 返回活力信息
    /// </summary>
    public const Int16 GC_Show_Physical = (Int16)12501;


    /// <summary>
    /// 更新活力信息
    /// </summary>
    public const Int16 GC_Update_Physical = (Int16)12502;


    /// <summary>
    /// 返回免费增加活力
    /// </summary>
    public const Int16 GC_Free_Add_Physical = (Int16)12504;


    /// <summary>
    /// 请求玩家对战
    /// </summary>
    public const Int16 CG_PVP_Battle = (Int16)12600;


    /// <summary>
    /// 请求战报
    /// </summary>
    public const Int16 CG_PVP_Battle_Report = (Int16)12602;


    /// <summary>
    /// 通知玩家对战
    /// </summary>
    public const Int16 GC_PVP_Battle = (Int16)12601;


    /// <summary>
    /// 请求排行榜
    /// </summary>
    public const Int16 CG_Show_Rank = (Int16)12700;


    /// <summary>
    /// 请求我的排行
    /// </summary>
    public const Int16 CG_Self_Rank = (Int16)12702;


    /// <summary>
    /// 返回排行榜
    /// </summary>
    public const Int16 GC_Show_Rank = (Int16)12701;


    /// <summary>
    /// 通知排行榜上的英雄信息
    /// </summary>
    public const Int16 GC_HeroShow_Rank = (Int16)12704;


    /// <summary>
    /// 通知排行榜上的饰品信息
    /// </summary>
    public const Int16 GC_EquipOrnamentsShow_Rank = (Int16)12705;


    /// <summary>
    /// 返回自己排行
    /// </summary>
    public const Int16 GC_Self_Rank = (Int16)12703;


    /// <summary>
    /// 请求招募
    /// </summary>
    public const Int16 CG_Show_Recruit = (Int16)12800;


    /// <summary>
    /// 招募
    /// </summary>
    public const Int16 CG_Hero_Recruit = (Int16)12803;


    /// <summary>
    /// 返回招募
    /// </summary>
    public const Int16 GC_Show_Recruit = (Int16)12801;


    /// <summary>
    /// 神将招募新信息
    /// </summary>
    public const Int16 GC_Hero_Recruit_Specially = (Int16)12802;


    /// <summary>
    /// 结果
    /// </summary>
    public const Int16 GC_Hero_Recruit = (Int16)12804;


    /// <summary>
    /// 红点显示
    /// </summary>
    public const Int16 GC_Red_Point = (Int16)12900;


    /// <summary>
    /// 异步通知
    /// </summary>
    public const Int16 CG_Aync_Request = (Int16)13000;


    /// <summary>
    /// 通知登陆
    /// </summary>
    public const Int16 CG_Loading_Role = (Int16)13002;


    /// <summary>
    /// 通知打开窗口
    /// </summary>
    public const Int16 CG_CompleteNewWave = (Int16)13007;


    /// <summary>
    /// 刷新名字
    /// </summary>
    public const Int16 CG_ReFreshname = (Int16)13009;


    /// <summary>
    /// 请求制作名字
    /// </summary>
    public const Int16 CG_Rename = (Int16)13011;


    /// <summary>
    /// 通知绑定邮箱
    /// </summary>
    public const Int16 CG_Role_Bind = (Int16)13013;


    /// <summary>
    /// 头像修改
    /// </summary>
    public const Int16 CG_Change_HeadIcon = (Int16)13017;


    /// <summary>
    /// 返回公告
    /// </summary>
    public const Int16 GC_Aync_Request = (Int16)13001;


    /// <summary>
    /// 返回初始信息
    /// </summary>
    public const Int16 GC_Loading_Role = (Int16)13003;


    /// <summary>
    /// 更新角色信息
    /// </summary>
    public const Int16 GC_Update_Role = (Int16)13004;


    /// <summary>
    /// 更新资源
    /// </summary>
    public const Int16 GC_Update_RoleRes = (Int16)13005;


    /// <summary>
    /// 更新关卡
    /// </summary>
    public const Int16 GC_Update_RoleWar = (Int16)13006;


    /// <summary>
    /// 打开窗口
    /// </summary>
    public const Int16 GC_Enter_Game = (Int16)13008;


    /// <summary>
    /// 刷新名字返回
    /// </summary>
    public const Int16 GC_ReFreshname = (Int16)13010;


    /// <summary>
    /// 名字制作返回
    /// </summary>
    public const Int16 GC_Rename = (Int16)13012;


    /// <summary>
    /// 绑定邮箱结果
    /// </summary>
    public const Int16 GC_Role_Bind = (Int16)13014;


    /// <summary>
    /// 玩家Pve英雄装备信息
    /// </summary>
    public const Int16 GC_Role_PveHero = (Int16)13015;


    /// <summary>
    /// 玩家Pvp英雄装备信息
    /// </summary>
    public const Int16 GC_Role_PvpHero = (Int16)13016;


    /// <summary>
    /// 头像修改返回
    /// </summary>
    public const Int16 GC_Change_HeadIcon = (Int16)13018;


    /// <summary>
    /// 获取首登奖励
    /// </summary>
    public const Int16 GC_FirstLogin = (Int16)13019;


    /// <summary>
    /// 请求领取礼包
    /// </summary>
    public const Int16 CG_Get_InvitationReward = (Int16)13804;


    /// <summary>
    /// 请求领取奖励
    /// </summary>
    public const Int16 CG_Get_ActionReward = (Int16)13806;


    /// <summary>
    /// 游戏活动---》邀请好友
    /// </summary>
    public const Int16 CG_Invitation = (Int16)13808;


    /// <summary>
    /// 请求获取活动次数
    /// </summary>
    public const Int16 CG_Get_ActionCount = (Int16)13817;


    /// <summary>
    /// 请求合并信息
    /// </summary>
    public const Int16 CG_Get_Invitation = (Int16)13819;


    /// <summary>
    /// 请求分享
    /// </summary>
    public const Int16 CG_Share = (Int16)13813;


    /// <summary>
    /// 请求领取奖励
    /// </summary>
    public const Int16 CG_Give_ShareReward = (Int16)13815;


    /// <summary>
    /// 分享成功关闭Loading界面
    /// </summary>
    public const Int16 GC_Get_Share = (Int16)13810;


    /// <summary>
    /// 打开游戏活动窗口
    /// </summary>
    public const Int16 GC_Get_InvitationRewardList = (Int16)13803;


    /// <summary>
    /// 领取礼包返回
    /// </summary>
    public const Int16 GC_Get_InvitationReward = (Int16)13805;


    /// <summary>
    /// 领取奖励返回
    /// </summary>
    public const Int16 GC_Get_ActionReward = (Int16)13807;


    /// <summary>
    /// 游戏活动---》邀请好友 返回
    /// </summary>
    public const Int16 GC_Invitation = (Int16)13809;


    /// <summary>
    /// 返回活动次数
    /// </summary>
    public const Int16 GC_Get_ActionCount = (Int16)13818;


    /// <summary>
    /// 返回合并信息
    /// </summary>
    public const Int16 GC_Get_Invitation = (Int16)13820;


    /// <summary>
    /// 游戏获取分享列表
    /// </summary>
    public const Int16 GC_Get_ShareList = (Int16)13811;


    /// <summary>
    /// 通知客户地更新分享信息
    /// </summary>
    public const Int16 GC_Update_Share = (Int16)13812;


    /// <summary>
    /// 打开分享列表
    /// </summary>
    public const Int16 GC_Share = (Int16)13814;


    /// <summary>
    /// 返回领取结果
    /// </summary>
    public const Int16 GC_Give_ShareReward = (Int16)13816;


    /// <summary>
    /// 请求签到
    /// </summary>
    public const Int16 CG_Show_SignIn = (Int16)13100;


    /// <summary>
    /// 请求签到
    /// </summary>
    public const Int16 CG_SignIn = (Int16)13102;


    /// <summary>
    /// 返回签到列表
    /// </summary>
    public const Int16 GC_Show_SignIn = (Int16)13101;


    /// <summary>
    /// 返回签到
    /// </summary>
    public const Int16 GC_SignIn = (Int16)13103;


    /// <summary>
    /// 分解
    /// </summary>
    public const Int16 CG_Smelter_Decompose = (Int16)13200;


    /// <summary>
    /// 回收
    /// </summary>
    public const Int16 CG_Smelter_Recover = (Int16)13202;


    /// <summary>
    /// 分解前信息
    /// </summary>
    public const Int16 CG_Smelter_Show_Decompose = (Int16)13204;


    /// <summary>
    /// 回收前信息
    /// </summary>
    public const Int16 CG_Smelter_Show_Recover = (Int16)13206;


    /// <summary>
    /// 分解
    /// </summary>
    public const Int16 GC_Smelter_Decompose = (Int16)13201;


    /// <summary>
    /// 回收
    /// </summary>
    public const Int16 GC_Smelter_Recover = (Int16)13203;


    /// <summary>
    /// 分解前信息
    /// </summary>
    public const Int16 GC_Smelter_Show_Decompose = (Int16)13205;


    /// <summary>
    /// 回收前信息
    /// </summary>
    public const Int16 GC_Smelter_Show_Recover = (Int16)13207;


    /// <summary>
    /// 请求商店
    /// </summary>
    public const Int16 CG_Show_SpecialPriceShop = (Int16)13300;


    /// <summary>
    /// 请求刷新特价商品
    /// </summary>
    public const Int16 CG_Refresh_SpecialPriceShop = (Int16)13301;


    /// <summary>
    /// 请求购买
    /// </summary>
    public const Int16 CG_Buy_SpecialPriceShop = (Int16)13303;


    /// <summary>
    /// 客户端请求打开商店
    /// </summary>
    public const Int16 GC_Show_SpecialPriceShop = (Int16)13302;


    /// <summary>
    /// 商品购买返回
    /// </summary>
    public const Int16 GC_Buy_SpecialPriceShop = (Int16)13304;


    /// <summary>
    /// 客户端请求服务器时间
    /// </summary>
    public const Int16 CG_Sys_GetTime = (Int16)13401;


    /// <summary>
    /// 请求转换新队列
    /// </summary>
    public const Int16 CG_Sys_Backstage = (Int16)13404;


    /// <summary>
    /// 客户端通知服务器退出
    /// </summary>
    public const Int16 CG_Sys_Exit = (Int16)13406;


    /// <summary>
    /// 客户端请求装备或饰品
    /// </summary>
    public const Int16 CG_Get_Equipment_Ornaments = (Int16)13408;


    /// <summary>
    /// 发送到世界频道
    /// </summary>
    public const Int16 CG_Send_WorldOut = (Int16)13414;


    /// <summary>
    /// 请求展示类内容
    /// </summary>
    public const Int16 CG_Key = (Int16)13411;


    /// <summary>
    /// 游戏点评奖励
    /// </summary>
    public const Int16 CG_Commentary_Reward = (Int16)13412;


    /// <summary>
    /// 等级奖励
    /// </summary>
    public const Int16 GC_Sys_Reward = (Int16)13400;


    /// <summary>
    /// 服务器通知客户端服务器时间
    /// </summary>
    public const Int16 GC_System_Time = (Int16)13402;


    /// <summary>
    /// 队列转换返回
    /// </summary>
    public const Int16 GC_User_Unusual = (Int16)13403;


    /// <summary>
    /// 服务器通知客户端退出
    /// </summary>
    public const Int16 GC_Sys_Backstage = (Int16)13405;


    /// <summary>
    /// 服务器通知退出
    /// </summary>
    public const Int16 GC_Sys_Exit = (Int16)13407;


    /// <summary>
    /// 服务器返回装备饰品信息
    /// </summary>
    public const Int16 GC_Get_Equipment_Ornaments = (Int16)13409;


    /// <summary>
    /// 发送到世界频道的结果
    /// </summary>
    public const Int16 GC_Send_WorldOut = (Int16)13415;


    /// <summary>
    /// 通知世界频道的新聊天内容
    /// </summary>
    public const Int16 GC_WorldOut_Content = (Int16)13416;


    /// <summary>
    /// 返回展示类内容
    /// </summary>
    public const Int16 GC_Key = (Int16)13410;


    /// <summary>
    /// 请求所有的任务信息（主线+支线）
    /// </summary>
    public const Int16 CG_Task_OpenTaskPanel = (Int16)13501;


    /// <summary>
    /// 客户端点击提交更新该任务信息
    /// </summary>
    public const Int16 CG_Task_CommitTask = (Int16)13502;


    /// <summary>
    /// 领取每日任务奖励
    /// </summary>
    public const Int16 CG_TaskDaily_Reward = (Int16)13507;


    /// <summary>
    /// 领取每日任务积分奖励
    /// </summary>
    public const Int16 CG_TaskDaily_IntegrationReward = (Int16)13509;


    /// <summary>
    /// 服务器返回的所有任务信息（主线+支线）
    /// </summary>
    public const Int16 GC_Task_AllTaskList = (Int16)13500;


    /// <summary>
    /// 主支线任务奖励
    /// </summary>
    public const Int16 GC_Task_RewardList = (Int16)13503;


    /// <summary>
    /// 返回每日任务列表
    /// </summary>
    public const Int16 GC_DailyTask_List = (Int16)13504;


    /// <summary>
    /// 每日任务积分信息
    /// </summary>
    public const Int16 GC_DailyTask_Integration = (Int16)13505;


    /// <summary>
    /// 更新每日任务信息
    /// </summary>
    public const Int16 GC_DailyTask_Info = (Int16)13506;


    /// <summary>
    /// 领取每日任务奖励返回的结果
    /// </summary>
    public const Int16 GC_TaskDaily_Reward = (Int16)13508;


    /// <summary>
    /// 领取每日任务积分返回的结果
    /// </summary>
    public const Int16 GC_TaskDaily_IntegrationReward = (Int16)13510;


    /// <summary>
    /// 客户端请求打开转盘
    /// </summary>
    public const Int16 CG_Show_TurnTable = (Int16)14500;


    /// <summary>
    /// 客户端请求转转盘
    /// </summary>
    public const Int16 CG_Play_TurnTable = (Int16)14501;


    /// <summary>
    /// 服务器返回打开转盘
    /// </summary>
    public const Int16 GC_Show_TurnTable = (Int16)14214;


    /// <summary>
    /// 服务器返回转转盘
    /// </summary>
    public const Int16 GC_Play_TurnTable = (Int16)14215;


    /// <summary>
    /// 战斗开始
    /// </summary>
    public const Int16 CG_War_Start = (Int16)13600;


    /// <summary>
    /// 扫荡
    /// </summary>
    public const Int16 CG_War_Sweeps = (Int16)13601;


    /// <summary>
    /// 请求领取副本奖励
    /// </summary>
    public const Int16 CG_EliteWar_getReward = (Int16)13616;


    /// <summary>
    /// 请求领取副本奖励
    /// </summary>
    public const Int16 CG_HardWave_getReward = (Int16)13620;


    /// <summary>
    /// 战斗结束
    /// </summary>
    public const Int16 CG_War_End = (Int16)13605;


    /// <summary>
    /// 请求关卡信息
    /// </summary>
    public const Int16 CG_War_Info = (Int16)13607;


    /// <summary>
    /// 请求英雄出战
    /// </summary>
    public const Int16 CG_War_Hero_In = (Int16)13609;


    /// <summary>
    /// 请求领取战斗奖励
    /// </summary>
    public const Int16 CG_War_getReward = (Int16)13611;


    /// <summary>
    /// 请求重置战斗的波数、回合数
    /// </summary>
    public const Int16 CG_Reset_WaveInfo = (Int16)13613;


    /// <summary>
    /// 请求购买波数
    /// </summary>
    public const Int16 CG_Buy_EliteWaveTimes = (Int16)13615;


    /// <summary>
    /// 请求购买波数
    /// </summary>
    public const Int16 CG_Buy_HardWaveTimes = (Int16)13622;


    /// <summary>
    /// 请求战报
    /// </summary>
    public const Int16 CG_War_Report = (Int16)13800;


    /// <summary>
    /// 请求跨服pvp验证信息
    /// </summary>
    public const Int16 CG_Pvp_CheckInfo = (Int16)13625;


    /// <summary>
    /// 返回战斗是否能开始
    /// </summary>
    public const Int16 GC_War_Start = (Int16)13602;


    /// <summary>
    /// 请求的关卡刷新信息
    /// </summary>
    public const Int16 GC_War_Xtreme_Info = (Int16)13603;


    /// <summary>
    /// 更新关卡信息
    /// </summary>
    public const Int16 GC_UpdateWar_Xtreme_Info = (Int16)13604;


    /// <summary>
    /// 更新礼包信息
    /// </summary>
    public const Int16 GC_UpdateEliteWar_Gift_Info = (Int16)13617;


    /// <summary>
    /// 请求的大关卡刷新信息
    /// </summary>
    public const Int16 GC_War_HardWave_Info = (Int16)13618;


    /// <summary>
    /// 更新大关卡信息
    /// </summary>
    public const Int16 GC_UpdateWar_HardWave_Info = (Int16)13619;


    /// <summary>
    /// 更新礼包信息
    /// </summary>
    public const Int16 GC_UpdateHardWave_Gift_Info = (Int16)13621;


    /// <summary>
    /// 战斗是否结束
    /// </summary>
    public const Int16 GC_War_End = (Int16)13606;


    /// <summary>
    /// 返回关卡信息
    /// </summary>
    public const Int16 GC_War_Info = (Int16)13608;


    /// <summary>
    /// 更新首杀信息
    /// </summary>
    public const Int16 GC_UpdateFirstKill_Info = (Int16)13623;


    /// <summary>
    /// 更新最大波数信息
    /// </summary>
    public const Int16 GC_UpdateMaxWaveCount_Info = (Int16)13624;


    /// <summary>
    /// 返回战斗英雄出战
    /// </summary>
    public const Int16 GC_War_Hero_In = (Int16)13610;


    /// <summary>
    /// 返回战斗奖励
    /// </summary>
    public const Int16 GC_War_getReward = (Int16)13612;


    /// <summary>
    /// 重置战斗的波数、回合数
    /// </summary>
    public const Int16 GC_Reset_WaveInfo = (Int16)13614;


    /// <summary>
    /// 返回战报
    /// </summary>
    public const Int16 GC_War_Report = (Int16)13801;


    /// <summary>
    /// 更新战报
    /// </summary>
    public const Int16 GC_Update_WavePvp = (Int16)13626;


    /// <summary>
    /// 请求每日副本剩余次数
    /// </summary>
    public const Int16 CG_WarDaily_ChallengeTimes = (Int16)13700;


    /// <summary>
    /// 请求每日副本挑战结果
    /// </summary>
    public const Int16 CG_WarDaily_Challenge = (Int16)13702;


    /// <summary>
    /// 请求每日副本挑战结束
    /// </summary>
    public const Int16 CG_WarDaily_End = (Int16)13704;


    /// <summary>
    /// 请求购买副本挑战次数
    /// </summary>
    public const Int16 CG_WarDaily_Buy = (Int16)13705;


    /// <summary>
    /// 请求每日副本 挑战英雄
    /// </summary>
    public const Int16 CG_WarDaily_Hero_In = (Int16)13706;


    /// <summary>
    /// 每日副本中，玩家的英雄
    /// </summary>
    public const Int16 CG_WarDaily_Show_Hero = (Int16)13708;


    /// <summary>
    /// 返回每日副本剩余次数
    /// </summary>
    public const Int16 GC_WarDaily_ChallengeTimes = (Int16)13701;


    /// <summary>
    /// 返回每日副本挑战结果
    /// </summary>
    public const Int16 GC_WarDaily_Challenge = (Int16)13703;


    /// <summary>
    /// 返回每日副本 挑战英雄
    /// </summary>
    public const Int16 GC_WarDaily_Hero_In = (Int16)13707;


    /// <summary>
    /// 返回每日副本中，玩家的英雄
    /// </summary>
    public const Int16 GC_WarDaily_Show_Hero = (Int16)13709;


    /// <summary>
    /// 更新战报
    /// </summary>
    public const Int16 GC_Update_WarDailyPvp = (Int16)13627;


    /// <summary>
    /// 请求进入最强英雄
    /// </summary>
    public const Int16 CG_WarHighest_Enter = (Int16)13628;


    /// <summary>
    /// 请求英雄挑战
    /// </summary>
    public const Int16 CG_WarHighest_Wave = (Int16)13631;


    /// <summary>
    /// 请求是否开启活动
    /// </summary>
    public const Int16 CG_WarHighest_Hero_In = (Int16)13638;


    /// <summary>
    /// 请求英雄得分
    /// </summary>
    public const Int16 CG_WarHighest_Start = (Int16)13634;


    /// <summary>
    /// 请求挑战最强英雄排行榜
    /// </summary>
    public const Int16 CG_WarHighest_Rank = (Int16)13636;


    /// <summary>
    /// 返回进入最强英雄
    /// </summary>
    public const Int16 GC_WarHighest_Enter = (Int16)13629;


    /// <summary>
    /// 刷新领取奖励
    /// </summary>
    public const Int16 GC_WarHighest_Update = (Int16)13630;


    /// <summary>
    /// 返回英雄挑战
    /// </summary>
    public const Int16 GC_WarHighest_Wave = (Int16)13632;


    /// <summary>
    /// 通知更改结果
    /// </summary>
    public const Int16 GC_WarHighest_Wave_Update = (Int16)13633;


    /// <summary>
    /// 返回活动是否开启
    /// </summary>
    public const Int16 GC_WarHighest_Hero_In = (Int16)13639;


    /// <summary>
    /// 返回英雄得分
    /// </summary>
    public const Int16 GC_WarHighest_Start = (Int16)13635;


    /// <summary>
    /// 返回挑战最强英雄排行榜
    /// </summary>
    public const Int16 GC_WarHighest_Rank = (Int16)13637;

}
