/*
 * Lets the player write and send a world or club horn message. _OnOpen picks the channel from the
 * first argument and registers for the send result, which closes the panel; _OnClose removes that
 * callback. _OnResume reloads the word limit, the title, and what the send costs: free world
 * chats, owned horn items, or nothing for club. OnSendBtnClicked cleans the text and checks it
 * against the limit and the horn count. It then either opens a quick buy or sends
 * CG_Send_WorldOut.
 */
using UnityEngine;

public class UseHornPanel : UIPanelCtrlBase {

    public UIInput inputWords;
	public UIImageCtrl itemIcon;
    public UILabel labelItemCount;
    public GameObject useGroup;

    public UILabel titleText;

    public UILabel lblFreeTimes;

    private int itemCount;
    private int maxWordNum;

    private EmTalkMsgType talkType = EmTalkMsgType.World;

    private int itemID;
    protected override void _OnOpen(params object[] obj) {

        if (obj.Length == 0) {//参数为空
            talkType = EmTalkMsgType.World;
        } else {
            talkType = (EmTalkMsgType)obj[0];
        }

        DynamicDataCenter.RequestData(EmDataType.UseHornSendResult, OnReceiveSendResult, true);
    }

    protected override void _OnClose() {
        DynamicDataCenter.RemoveCallBack(EmDataType.UseHornSendResult, OnReceiveSendResult);
    }

    protected override void _OnPause() {
        
    }

    protected override void _OnResume() {
        itemID = StaticDataCenter.GetConstVO().worldoutid;
        if (talkType == EmTalkMsgType.World) {
            maxWordNum = StaticDataCenter.GetConstVO().worldoutmax;
            titleText.text = StormLocalization.Get("UseHorn_Title");//世界喇叭
        } else if (talkType == EmTalkMsgType.Club) {
            maxWordNum = StaticDataCenter.GetConstVO().cluboutmax;
            titleText.text = StormLocalization.Get("UseHorn_ClubTitle");//俱乐部喇叭
        }

        // The free-count label is hidden first. It is shown only for world chat, and only when
        // both the player's free chats and the configured freetalknum are above zero.
        lblFreeTimes.gameObject.SetActive(false);

        if (talkType == EmTalkMsgType.World) {
            if (SystemDataCenter.freeChatTimes > 0 && StaticDataCenter.GetConstVO().freetalknum > 0) {
                lblFreeTimes.gameObject.SetActive(true);
                lblFreeTimes.text = SystemDataCenter.freeChatTimes.ToString();
                itemIcon.gameObject.SetActive (false);
                // An itemCount of 1 here only marks that a send is possible; no horn is counted
                // when chatting free or in the club.
                itemCount = 1;
            } else {
                itemIcon.gameObject.SetActive (true);

                int itemType = 8;
                CommonItemInfoBundle info = MaterialOriginPanel.GetCommonItemInfo (itemType, itemID, true);

                // Item type 8 with the configured worldoutid reads how many horn items the player
                // owns.
                itemCount = (int)info.ownCount;
                itemIcon.SetImage(info.iconID);
                labelItemCount.text = itemCount.ToString ();
            }
        } else {
            itemIcon.gameObject.SetActive (false);
            itemCount = 1;
        }

        // Cleared on every resume, so a draft is lost when the panel resumes.
        inputWords.value = string.Empty;
        inputWords.defaultText = string.Format(StormLocalization.Get("UseHorn_InputDefault"), maxWordNum);

        EventDelegate.Add(inputWords.onSubmit, TruncateChatInput);
    }

    public void TruncateChatInput() {
        string message = inputWords.value;
        // Newlines become spaces and the ends are trimmed before measuring. The box is only
        // rewritten when the cleaned text is over maxWordNum; otherwise it keeps the raw input.
        message = message.Replace('\n', ' ');
        message = message.Trim();
        if(MUtils.GetCharactorCount(message) > maxWordNum) {
            inputWords.value = MUtils.TruncateString(message, maxWordNum, string.Empty);
        }
    }

    public void OnReceiveSendResult(params object[] paras) {
        // Empty result arguments leave the panel open; any non-empty result closes it.
        if(paras.Length == 0) {
            return;
        }

        CloseClick();
    }

    public void OnSendBtnClicked() {
        string message = inputWords.value;
        message = message.Replace('\n', ' ');
        message = message.Trim();

        if(string.IsNullOrEmpty(message)) {
            UIPopTipsManager.PopText(StormLocalization.Get("UseHorn_CannotBeEmpty"), true);
            return;
        }

        if(MUtils.GetCharactorCount(message) > maxWordNum) {
            UIPopTipsManager.PopText(StormLocalization.Get("UseHorn_TooMuchWords"), true);
            return;
        }

        // With zero horns, opens ShopMulBuy for the horn item if the shop has it, then stops;
        // nothing is sent either way.
        if(itemCount == 0) {
            if (itemCount <= 0) {
                // 打开购买喇叭面板
                ShopData data = ShopDataCenter.QuickShopBuyInfo(EItemType.NormalItem, itemID);
                if(data == null)
                    return;
                UIPanelManagerMainCity.GetInstance().OpenPanel("ShopMulBuy", data);
           }
            return;
        }

        // The channel is sent as its int value, together with the cleaned text.
        SystemCGMessage.CG_Send_WorldOut((int)talkType, message);
    }

    public void OnBuyBtnClicked() {
        // Shows item details for the type 8 horn item, anchored at the icon.
        UIPanelManagerGlobal.GetInstance().OpenPanel("ItemDetailTipsPanel", 8, itemID, itemIcon.transform);
    }

    public void OnCanelBuyBtnClicked() {
        CloseClick();        
    }

}
