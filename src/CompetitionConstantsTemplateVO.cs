/*
 * Serializable holder of integer settings with no behavior; every field is a public int that stays
 * 0 until something fills it.
 */
using System;

[System.Serializable]
public class CompetitionConstantsTemplateVO
{
    public int ID;
    public int signupStart;
    public int signupEnd;
    public int auditionStart;
    public int delay;
    public int lineupTime;
    public int roundTime;
    public int signupVip;
    public int satisfyCount;
    public int minHeroCount;
    public int maxHeroCount;
    public int winIntegral;
    public int failIntegral;
    public int bettingCount;
    public int ordinaryBettingGold;
    public int seniorBettingGold;
    public int signupCountMax;
}
