/*
 * Holds the server's list of function switches in static state, replacing it wholesale when a full
 * list arrives and patching single entries on updates.
 */
using UnityEngine;
using System.Collections.Generic;

public class FunctionOpenMgr
{
    public static List<OffOnBean> offOnDataList = new List<OffOnBean>();

    public static bool hideInReview = false;

    public static void ReceiveFunctionList(GC_Offon_Msg msg)
    {
        for (int i = 0; i < msg.offOnDataList.Count; i++)
        {
            // An entry with id 9999 sets hideInReview; this method never sets it back to false.
            if (msg.offOnDataList[i].offOnId == 9999)
            {
                hideInReview = true;
                break;
            }
        }

        offOnDataList = msg.offOnDataList;
    }

    public static void UpdateFunctionOffon(OffOnBean msg)
    {
        // Only existing ids are replaced; an update for an id not in the list is dropped.
        for(int i = 0; i < offOnDataList.Count; i++)
        {
            if( offOnDataList[i].offOnId == msg.offOnId )
            {
                offOnDataList[i] = msg;
                break;
            }
        }
    }

    public static bool CheckFunctionOffByGM(int functionID) //检查是否通过后台被关闭
    {
        for(int i = 0; i < offOnDataList.Count; i++)
        {
            if (offOnDataList[i].offOnId == functionID)
            {
                // A flag of 0 means closed; ids absent from the list report false.
                return offOnDataList[i].offOnFlag == 0;
            }
        }
        return false;
    }
}
