/*
 * Fills one helper row on a mine's detail view with the helper's name, VIP level and output. It
 * marks the row that belongs to the current player and sets up the kick button according to the
 * viewer's status.
 */
using System;
using UnityEngine;

public class SingleHelperInfo : MonoBehaviour
{
    #region BasicInfo

    public GameObject selfMark;

    public UILabel nameLabel;
    public UILabel vipLabel;
    public UILabel powerLabel;

    public UIEventListener removeBtn;
    public UISprite removeBtnUsp;

    private Color defaultColor = Color.white;
    private Color halfColor = new Color(1f, 1f, 1f, 0.5f);


    #endregion

    #region SystemMethod

    // Use this for initialization
    void Awake()
    {
        // Rows stay hidden until SetHelpInfo fills them.
        gameObject.SetActive(false);
    }

    public void SetHelpInfo(HelperData hd, GC_Mine_Data_Msg CurrentMsg, GrabMineDetailPanel.PlayerStatus cpStatus)
    {
        gameObject.SetActive(true);
        // The current player is recognised by comparing names.
        bool isself = RoleDataCenter.roleInfoData.roleInfoBean.name.Equals(hd.name);
        selfMark.SetActive(isself);

        nameLabel.text = hd.name;

        vipLabel.text = string.Format("V{0}", hd.vipLvl);

        powerLabel.text = hd.outPut.ToString();

        removeBtn.gameObject.SetActive(true);

        // Only the mine owner gets an active kick button. It asks for confirmation, then sends
        // CG_Mine_Kick and hides the clicked button. Everyone else sees a dimmed button that only
        // shows a tip.
        if (cpStatus == GrabMineDetailPanel.PlayerStatus.MineOwner)
        {
            removeBtnUsp.color = defaultColor;
            // onClick is replaced on each call, so the handler always uses the latest hd and
            // CurrentMsg.
            removeBtn.onClick = (go) =>
            {
                MUtils.ShowNotice(string.Format(StormLocalization.Get("GrabMineMainPanel_IsConfirmToKickHelper"), hd.name)
                    , () => { MineCGMessage.CG_Mine_Kick(hd.uid, CurrentMsg.mineId, true); go.SetActive(false); }
                    , () => { });
            };
        }
        else
        {
            removeBtnUsp.color = halfColor;
            removeBtn.onClick = (go) =>
            {
                UIPopTipsManager.PopText(StormLocalization.Get("GrabMineMainPanel_OnlyOwnerKickHelper"),true,"ffffff");
            };
        }
    }
    #endregion

    #region BasicMethod

    #endregion

    #region ButtonEvent

    #endregion

}
