/*
 * Actor state, attack-style and animation codes for battle actors, plus a parameterless delegate
 * type for the end of an animation. ActorStatus runs contiguously from 0 to 23, ActorType from 1
 * to 5, and AniCallBackType uses implicit numbering from 0.
 */
using UnityEngine;

public enum ActorStatus
{
    Born = 0,
    Idle = 1,
    Move = 2,
    MovePos = 3,
    Assault = 4,
    AssaultBack = 5,
    Attack = 6,
    AttackIdle = 7,
    Die = 8,
    Grave = 9,
    Disappear = 10,
    Reborn = 11,
    CastSkill = 12,
    Dizziness = 13,
    Win = 14,
    WinIdle = 15,
    Lose = 16,
    LoseIdle = 17,
    ReachEnd = 18,
    BeHurt = 19,
    Confusion = 20,
    TriggerReady = 21,
    TriggerCast = 22,
    TriggerCD = 23,
}

public enum ActorType
{
    MeleePhy = 1,
    MeleeMag = 2,
    RangePhy = 3,
    RangeMag = 4,
    ENDPOINT = 5,
}

public enum AniCallBackType
{
    Interupt,
    PlayEnd
}

public delegate void AnimationPlayEndDelegate();

public enum AniType
{
    PaoBu01 = 1,
    DaiJi01 = 2,
    ZhanDouDaiJi01 = 3,
    XiuXianDaiJi01 = 4,
    GongJi01 = 5,
    GongJi02 = 6,
    GongJi03 = 7,
    BeiJi01 = 8,
    JiNeng01 = 9,
    JiNeng02 = 10,
    JiNeng03 = 11,
    JiNeng04 = 12,
    SiWang01 = 13,
    SiWang02 = 14,
    FuHuo01 = 15,
    ShengLi01 = 16,
    ShiBai01 = 17,
    ChuSheng01 = 18,
    ShiBaiDaiJi01 = 19,
    ShengLiDaiJi01 = 20,
    None = 21,

    /// <summary>
    /// The PVP animation variants come after None and take 22 to 31, so None at 21 is not the
    /// highest AniType value.
    /// </summary>
    DaiJi01_PVP = 22,
    BeiJi01_PVP = 23,
    ChuSheng01_PVP = 24,
    GongJi01_PVP = 25,
    GongJi02_PVP = 26,
    GongJi03_PVP = 27,
    JiNeng01_PVP = 28,
    JiNeng02_PVP = 29,
    JiNeng03_PVP = 30,
    ShengLi01_PVP = 31,
}
