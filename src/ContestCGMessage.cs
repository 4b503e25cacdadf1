/*
 * Sends contest requests using the same writer sequence as the other CG classes. Each method
 * obtains a writer for its id into the static msgWriter, writes its arguments, and ends with
 * writeShort(0) and SendPackage(needWait). System.Collections.Generic is needed for the two
 * methods that send a list of ArenaEmbattleInfo. Such a list is written as a count followed by
 * each element's own Write.
 */
using System.Collections.Generic;

public class ContestCGMessage : CGMessage
{

    public ContestCGMessage() 
    {
    }

    public static void CG_Get_MainContestInfo(bool needWait = true)
    {
        msgWriter = ObtainWriter(14100);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// A null list throws at Count, which happens after ObtainWriter but before SendPackage. For
    /// example, two entries go out as int 2, then two Write calls, then the closing short; an empty
    /// list sends only int 0 and the short.
    /// </summary>
    public static void CG_ContestSignup(List<ArenaEmbattleInfo> contestSignupHeroList, bool needWait = true)
    {
        msgWriter = ObtainWriter(14107);
        int i;
        int len = contestSignupHeroList.Count;
        msgWriter.writeInt(len);
        for (i = 0; i < len; ++i)
        {
            contestSignupHeroList[i].Write(msgWriter);
        }
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// The arguments are written uid first, then bettingtype. ContestGCMessage registers
    /// GC_Contest_Betting under 14120, while 14110 here belongs to CG_Get_SignupRoleList.
    /// </summary>
    public static void CG_Contest_Betting(int uid, int bettingtype, bool needWait = true)
    {
        msgWriter = ObtainWriter(14109);
        msgWriter.writeInt(uid);
        msgWriter.writeInt(bettingtype);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_SignupRoleList(bool needWait = true)
    {
        msgWriter = ObtainWriter(14110);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }


    public static void CG_Get_SelfScheduleInfo(bool needWait = true)
    {
        msgWriter = ObtainWriter(14112);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Same layout as CG_ContestSignup, including the null and empty cases; only the id differs
    /// (14114 instead of 14107).
    /// </summary>
    public static void CG_Update_SelfHeroList(List<ArenaEmbattleInfo> contestSignupHeroList, bool needWait = true)
    {
        msgWriter = ObtainWriter(14114);
        int i;
        int len = contestSignupHeroList.Count;
        msgWriter.writeInt(len);
        for (i = 0; i < len; ++i)
        {
            contestSignupHeroList[i].Write(msgWriter);
        }
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_LastContest(bool needWait = true)
    {
        msgWriter = ObtainWriter(14116);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_SelfContest(bool needWait = true)
    {
        msgWriter = ObtainWriter(14118);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_ContestStatus(bool needWait = true)
    {
        msgWriter = ObtainWriter(14121);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_ContestReward(int stage,int round,bool needWait = true)
    {
        msgWriter = ObtainWriter(14123);
        msgWriter.writeInt(stage);
        msgWriter.writeInt(round);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }


    /// <summary>
    /// This method comes last but sends 14103, which is lower than most ids in this class. Where a
    /// method sits in the class has no effect on the id it sends.
    /// </summary>
    public static void CG_Get_ContestOpen(bool needWait = true)
    {
        msgWriter = ObtainWriter(14103);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }



}
