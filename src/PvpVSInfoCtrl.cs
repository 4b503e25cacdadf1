/*
 * Fills the two sides of the PVP versus display from PvpDataCenter, marking the local side as the
 * winner when isMeWin is true.
 */
using UnityEngine;

public class PvpVSInfoCtrl : MonoBehaviour
{
    public PvpVSRoleInfoCtrl meInfo;
    public PvpVSRoleInfoCtrl otherInfo;

    public void SetData(bool isMeWin)
    {
        // The local player's panel reads rightInfo and the opponent's reads leftInfo, and exactly
        // one side gets the win mark.
        meInfo.SetData(PvpDataCenter.rightInfo, isMeWin);
        otherInfo.SetData(PvpDataCenter.leftInfo, !isMeWin);
    }
}
