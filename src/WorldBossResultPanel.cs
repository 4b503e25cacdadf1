/*
 * Battle result window that shows exactly one of two child panels, chosen from
 * PvpDataCenter.worldBossBattleResult.lastkill: 0 opens the kill panel, any other value opens the
 * reward panel, and the other panel is closed.
 */
using Global;
using UnityEngine;

public class WorldBossResultPanel : UIPanelCtrlBase
{
	public WorldBossResultRewardPanel rewardPanel;
	public WorldBossResultKillPanel killPanel;
	
	public bool test;
	
	// Update is called once per frame
	private void Update()
	{
		if (test)
		{
			SetWorldBossData();
			test = false;
		}
	}

    protected override void _OnOpen(params object[] obj)
    {
        SetWorldBossData();
    }

    protected override void _OnClose()
    {
        // Either child may be unassigned, so each is checked before being closed.
        if(killPanel != null)
        {
            killPanel.OnClosePanel();
        }

        if (rewardPanel != null)
        {
            rewardPanel.OnClosePanel();
        }
    }

	#region 数据控制方法
	//设置世界BOSS结算数据
	public void SetWorldBossData()
	{
		if (PvpDataCenter.worldBossBattleResult == null)
		{
			Debug.LogError("There is no worldBoss battle resutl");
			return;
		}
		
		//世界BOSS结算：0----自己击杀	1-----自己没有击杀
		if (PvpDataCenter.worldBossBattleResult.lastkill != 0)
		{
			rewardPanel.OnOpenPanel();
			killPanel.OnClosePanel();
		}
		else
		{
			killPanel.OnOpenPanel();
			rewardPanel.OnClosePanel();
		}
	}
	#endregion
}
