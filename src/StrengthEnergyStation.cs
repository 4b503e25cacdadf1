/*
 * Tracks timers for the next strength and energy point, stored in
 * RoleDataCenter.strengthEnergyInfo as milliseconds counted from dataReceiveTime. Update sends
 * CG_Show_Physical once each timer elapses and then zeroes that timer. The getters turn the same
 * data into remaining milliseconds for one point or for a full refill. The per-point recovery
 * times are static and stay 0 until Update has seen a pending timer and read them from the
 * constant table.
 */
using UnityEngine;

public class StrengthEnergyStation : MonoBehaviour
{
    public static int STRENTH_RECOVER_SPEED = 0;
    public static int ENERGY_RECOVER_SPEED = 0;
 
    public static long dataReceiveTime = 0;

    public static StrengthEnergyStation instance;
    bool isInited = false;

    //Use this for initialization
    void Start()
    {
        // Exposes the active component statically; OnDestroy clears it again.
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    // Update is called once per frame
    void Update()
    {
        PhysicalInfo myInfo = RoleDataCenter.strengthEnergyInfo;
        if (myInfo == null)
        {
            return;
        }
        // While neither timer is pending there is nothing to do, and the constant table is not
        // read.
        if(myInfo.energyChangeTime <= 0 && myInfo.physicalChangeTime <= 0)
        {
            return;
        }

        if (!isInited)
        {
            // Converts minutes to milliseconds; e.g. a value of 5 gives 5 * 60 * 1000 = 300000.
            STRENTH_RECOVER_SPEED = StaticDataCenter.GetConstVO().physicalRecoverTime * 60 * 1000;
            ENERGY_RECOVER_SPEED = StaticDataCenter.GetConstVO().energyRecoverTime * 60 * 1000;
            isInited = true;
        }       

        // DateTime ticks are 100 ns, so dividing by 10000 gives the milliseconds elapsed since
        // dataReceiveTime.
        long curTime = (System.DateTime.Now.Ticks - dataReceiveTime) / 10000;

        if(curTime >= myInfo.energyChangeTime && myInfo.energyChangeTime > 0)
        {
            PhysicalCGMessage.CG_Show_Physical(true);          
            // Zeroing the timer makes the message fire only once per received timer.
            myInfo.energyChangeTime = 0;
        }
        if(curTime >= myInfo.physicalChangeTime && myInfo.physicalChangeTime > 0)
        {
            PhysicalCGMessage.CG_Show_Physical(true);        
            myInfo.physicalChangeTime = 0;
        }
    }

    /// <summary>
    /// 获取第一点体力恢复剩余时间(ms)
    /// </summary>
    /// <returns></returns>
    public int GetStrengthRestoreOneTime()
    {
        PhysicalInfo physicalInfo = RoleDataCenter.strengthEnergyInfo;
        if (physicalInfo.physicalChangeTime == 0)
        {
            return 0;
        }
        long curTime = (System.DateTime.Now.Ticks - dataReceiveTime) / 10000;
        return (int)(physicalInfo.physicalChangeTime - curTime);
    }

    /// <summary>
    /// 获取第一点活力恢复剩余时间(ms)
    /// </summary>
    /// <returns></returns>
    public int GetEnergyRestoreOneTime()
    {
        PhysicalInfo physicalInfo = RoleDataCenter.strengthEnergyInfo;
        if (physicalInfo.energyChangeTime == 0)
        {
            return 0;
        }
        long curTime = (System.DateTime.Now.Ticks - dataReceiveTime) / 10000;
        return (int)(physicalInfo.energyChangeTime - curTime);
    }

    /// <summary>
    /// 获取体力(Strength)恢复剩余时间(ms)
    /// </summary>
    public int GetStrengthRestoreFullTime()
    {
        PlayerExpTemplateVO myVo = PlayerExpTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.lv);
        if (myVo == null)
        {
            return 0;
        }
        PhysicalInfo physicalInfo = RoleDataCenter.strengthEnergyInfo;
        if (myVo.physical <= physicalInfo.physical)
        {
            return 0;
        }
        // Points missing beyond the first each take the full per-point time; e.g. max 100, current
        // 97, 300000 ms per point and 120000 ms left on the first gives (100 - 97 - 1) * 300000 +
        // 120000 = 720000 ms.
        return (myVo.physical - physicalInfo.physical - 1) * STRENTH_RECOVER_SPEED + GetStrengthRestoreOneTime();
    }

    /// <summary>
    /// 获取活力(Energy)恢复剩余时间(ms)
    /// </summary>
    public int GetEnergyRestoreFullTime()
    {
        PlayerExpTemplateVO myVo = PlayerExpTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.lv);
        if (myVo == null)
        {
            return 0;
        }
        PhysicalInfo physicalInfo = RoleDataCenter.strengthEnergyInfo;
        if (myVo.energy <= physicalInfo.energy)
        {
            return 0;
        }
        return (myVo.energy - physicalInfo.energy - 1) * ENERGY_RECOVER_SPEED + GetEnergyRestoreOneTime();
    }
}
