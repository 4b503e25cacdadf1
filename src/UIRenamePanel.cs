/*
 * Lets the player enter a role name, either for first naming or as a paid rename. _OnOpen chooses
 * the mode from the role's rename count. It may play a dialogue first while hiding the controls,
 * and it fills the input with the given name. In rename mode, it subscribes to player info to show
 * the diamond cost. OnSaveNameClicked checks the name and sends the rename request. RenameOK
 * applies a confirmed name, advances the beginner guide if it is running, and closes the panel.
 */
using UnityEngine;
using System;

public class UIRenamePanel : UIPanelCtrlBase 
{
    public int renameDlgID = 0;
    public UIInput inputName;
    public UILabel lblConsumeDiamond;
	public GameObject objRenameTimesUsedUp;
    public UIButton btnRenameOK;
    public GameObject ctrlGroup;
    private PlayerRenameTemplateVO playerRenameTemp = null;

    private bool isRenamepanel = false;
    protected override void _OnOpen(params object[] obj)
    {
        string name = string.Empty;
		// A rename count of 0 is first naming: the close button, cost label and used-up marker are
		// hidden, so this panel offers no close button.
		isRenamepanel = RoleDataCenter.roleInfoData.roleInfoBean.renamecount != 0;
        if (obj.Length >= 1)
        {
            name = (string)obj[0];
        }

        // showDialogue is used once: it is reset after playing, so later opens show the controls
        // straight away.
        if (showDialogue)
        {
            ctrlGroup.SetActive(false);
            DialogueLogic.PlayDialog(renameDlgID, false, OnDlgPlayFinished);
            showDialogue = false;
        }
        else
        {
            ctrlGroup.SetActive(true);
        }

        SetRandomNameFromServer(name);

        _CloseBtn.gameObject.SetActive(isRenamepanel);
        lblConsumeDiamond.gameObject.SetActive(isRenamepanel);
        objRenameTimesUsedUp.SetActive(isRenamepanel);
        if (isRenamepanel)
        {
            // This subscription is paired with RemoveCallBack in _OnClose under the same flag.
            DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, UpdateConsumeDiamond);
        }

    }

    protected override void _OnClose()
    {
        if (isRenamepanel)
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdateConsumeDiamond);
        }
    }

    public void UpdateConsumeDiamond(params object[] objs)
	{
	    // The cost row is looked up by the current rename count. With no row for that count, the
	    // cost is hidden and OK is disabled. If the count is above 0, the used-up marker is shown;
	    // for example, count 3 with no row for 3 shows the marker.
	    playerRenameTemp = PlayerRenameTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.renamecount);
        lblConsumeDiamond.gameObject.SetActive(playerRenameTemp != null);
        lblConsumeDiamond.text = playerRenameTemp != null ? playerRenameTemp.cost.ToString() : string.Empty;
		objRenameTimesUsedUp.SetActive(RoleDataCenter.roleInfoData.roleInfoBean.renamecount > 0 && playerRenameTemp == null);
        btnRenameOK.isEnabled = (playerRenameTemp != null);
	}

    /// <summary>
    /// 保存新的名字
    /// </summary>
    public void OnSaveNameClicked()
    {
		string newName = inputName.label.text;

		// 名字不能为空
		if (string.IsNullOrEmpty(newName))
		{
			UIPopTipsManager.PopText(StormLocalization.Get("Rename_Null_Name"));
			return;
		}
        //名字不能过长
        if(MUtils.GetCharactorCount(newName) > StaticDataCenter.GetConstVO().player_name_max)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Rename_Long_Name"));
            return;
        }
		// The stored name is split at its first dot and compared by the part after it. "S1.Alice"
		// is compared as "Alice"; a name with no dot is compared whole.
		string[] splitString = RoleDataCenter.roleInfoData.roleInfoBean.name.Split(new char[] { '.' }, 2);
		if (newName.Equals(splitString.Length > 1 ? splitString[1] : splitString[0]))
		{
			UIPopTipsManager.PopText(StormLocalization.Get("RoleRename_SameWithCur"));
			return;
		}
		// Only a rename costs diamonds. When diamonds are short, the diamond source panel opens
		// and no request is sent.
		if (isRenamepanel && playerRenameTemp.cost > RoleDataCenter.roleInfoData.roleResBean.diamond)
		{
			UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Diamond);
			return;
		}
        RoleCGMessage.CG_Rename(newName);
    }

    /// <summary>
    /// 随机名字
    /// </summary>
    public void OnRandomNameClicked()
    {
        RoleCGMessage.CG_ReFreshname();
    }

	public void OnDlgPlayFinished()
	{
		ctrlGroup.SetActive(true);
	}

    public void RenameOK(string name)
    {
        RoleDataCenter.UpdateRoleName(name);
        // While the guide is running, naming fires NameFinished. The game then either leaves
        // battle for the level map of the current wave's settings or opens FbLevelUIPanel in the
        // main city.
        if (!BeginnersGuideLogic.IsFinished())
        {
            BeginnersGuideLogic.ProcessEvent(EmGuideEvent.NameFinished, 0);
            if (Main.IsInBattle())//战斗场景进入主城
            {
                BattleNormalSetVO battleSet = BattleNormalSetVODataCenter.GetTemplateVO(Main.waveID);
                Main.StartLevelMapScene(battleSet.waveID, battleSet.nextWaveID);

            }
            else //主城内部跳转
            {
                UIPanelManagerMainCity.GetInstance().OpenPanel("FbLevelUIPanel");
            }
        }
        // The panel closes after every confirmed name, guide or not.
        uimgr.ClosePanel(_panelID, true);
    }

    public void SetRandomNameFromServer(string name)
    {
        if (inputName != null)
        {
            inputName.label.text = name;
        }
    }

	/// <summary>
	/// Set by other code before opening so the next open plays the naming dialogue first.
	/// </summary>
	public static bool showDialogue = false;
}
