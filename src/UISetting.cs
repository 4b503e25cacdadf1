/*
 * Settings panel that shows audio, graphics, damage-number and push-notification settings as
 * switches, highlights and toggles. It also routes the account, forum, feedback and support
 * buttons to the current platform's SDK. On open, current values are read from AudioMgr,
 * GameSettingData and NotificationManager and drawn without animation. Button visibility is then
 * chosen for the YOUKU family versus other platforms, and ZHANGQU and QUICKSDK get their own
 * labels and a packed layout. Setting changes go through GameSettingData, which applies and
 * persists them; most button handlers send ZHANGQU and QUICKSDK to their SDKs and fall back to
 * in-game panels or URLs otherwise.
 */
using UnityEngine;

public class UISetting : UIPanelCtrlBase
{
    public UISprite MusicSprite;
    public UISprite MusicBackGroundOn;
    public UISprite MusicBackGroundOff;

    public UISprite SoundSprite;
    public UISprite SoundBackGroundOn;
    public UISprite SoundBackGroundOff;
    public GameObject AnnoumentButton;
    public GameObject TeamButton;
    public GameObject BbsButton;
    public GameObject SwitchUserButton;
    public GameObject BugButton;
    public GameObject AccountBindButton;
    public GameObject LogoutButton;
    public GameObject kefuButton;
    public GameObject fbButton;

    /// <summary>
    /// Indexed by GameGraphicsType cast to int; only the entry for the current type is shown.
    /// </summary>
    public GameObject[] GameGraphicsHighlight;
    public GameObject[] ShowBattleNumberHighlight;
    public UIToggle gameObjectToggleShowBattleNumber;
    public UIToggle gameObjectTogglePushMessage;
    public UILabel qqAdress;
    public UILabel gameVersion;
    /// <summary>
    /// Seconds for the switch knob to slide on a user toggle. Opening the panel passes once, which
    /// uses 0 so the knobs snap into place.
    /// </summary>
    private readonly float speed = 0.1f;

    void Awake()
    {

    }

    protected override void _OnOpen(params object[] obj)
    {
        // Setup info is requested on every open. The QQ text below uses whatever address
        // SetUpInfoManager returns at that point.
        SetUpInfoManager.GetInstance().RequestSetupInfo();
        SetMusicUI(AudioMgr.GetMusicOnOff, true);
        SetSoundUI(AudioMgr.GetVoiceOnOff, true);
        // This goes through GameSettingData.SetGraphicsType with the stored value, which reapplies
        // particle quality without saving because the value is unchanged.
        SetGameGraphicsType(GameSettingData.instance.GetGameGraphicsType);
        SetShowBattleNumberType(GameSettingData.instance.GetShowBattleNumberType);
        // Checked exactly when the stored type is SHOW.
        gameObjectToggleShowBattleNumber.value = GameSettingData.instance.GetShowBattleNumberType == ShowBattleNumberType.SHOW ? true : false;
        gameObjectTogglePushMessage.value = NotificationManager.GetInstance().EableNotification;
        // The three YOUKU variants hide the forum, bug, team, QQ and version items and show
        // customer service and the Facebook button. Bind and logout are mutually exclusive on
        // EFUNFUNCallback.isYk.
        if (Main.platformType == MyConst.PlatformType.YOUKU || Main.platformType == MyConst.PlatformType.YOUKU_YYB || Main.platformType == MyConst.PlatformType.YOUKU_360)
        {
            BbsButton.SetActive(false);
            BugButton.SetActive(false);
            kefuButton.SetActive(true);
            AccountBindButton.SetActive(EFUNFUNCallback.isYk);
            LogoutButton.SetActive(!EFUNFUNCallback.isYk);
            qqAdress.gameObject.SetActive(false);
            gameVersion.gameObject.SetActive(false);
            TeamButton.SetActive(false);
            fbButton.SetActive(true);
        }
        else
        {
            // On other platforms, bind shows only for a YK login and logout shows otherwise. The
            // QQ label, version label and team button are not touched in this branch.
            AccountBindButton.SetActive(LoginManager.isYKLogin);
            LogoutButton.SetActive(!LoginManager.isYKLogin);
            BbsButton.SetActive(true);
            BugButton.SetActive(true);
            kefuButton.SetActive(false);
            fbButton.SetActive(false);
        }

        // Both texts are filled even when their labels were hidden above.
        qqAdress.text = string.Format(StormLocalization.Get("GAME_QQ"), SetUpInfoManager.GetInstance().GetQQAddress());
        gameVersion.text = string.Format(StormLocalization.Get("GAME_VERSION"), Main.GetInstance().BundleVersion);
        // This runs last so its ZHANGQU and QUICKSDK layout can override the visibility set above.
        refreshButtonPosition();
    }
    /// <summary>
    /// Sets button labels. For ZHANGQU and QUICKSDK it also packs the kept buttons into a
    /// three-by-two grid, hiding any feature the SDK does not report as supported. With no platform
    /// controller, or on any other platform, only the default forum, feedback and logout labels are
    /// set.
    /// </summary>
    private void refreshButtonPosition()
    {
        BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (platform != null)
        {
            if (Main.platformType == MyConst.PlatformType.ZHANGQU || Main.platformType == MyConst.PlatformType.QUICKSDK)
            {
                qqAdress.gameObject.SetActive(false);
                // Slots run left to right, top row at y 121 and then bottom row at y 55.
                // positionIndex advances only for buttons that are kept, so there are no gaps.
                Vector3[] positionArray = {
				new Vector3(-180,121,0),
				new Vector3(0,121,0),
				new Vector3(180,121,0),
				new Vector3(-180,55,0),
				new Vector3(0,55,0),
				new Vector3(180,55,0)
			};
                UILabel itemLabel = null;
                print("refreshButtonPosition");
                int positionIndex = 0;
                // Announcement and team always take slots 0 and 1. For example, with switch
                // account unsupported but user center and logout supported, user center takes slot
                // 2, bug takes 3 and logout takes 4, leaving slot 5 empty.
                AnnoumentButton.transform.localPosition = positionArray[positionIndex++];
                TeamButton.transform.localPosition = positionArray[positionIndex++];
                // The SDK reports support as the string "1". Any other return value hides the
                // button.
                if ((Main.platformType == MyConst.PlatformType.ZHANGQU && ZhangQuGameSdk.isopenSwitchAccountSupport() == "1") ||
                    (Main.platformType == MyConst.PlatformType.QUICKSDK && QuickSDKGameSdk.isopenSwitchAccountSupport() == "1"))
                {
                    SwitchUserButton.transform.localPosition = positionArray[positionIndex++];
                }
                else
                {
                    SwitchUserButton.SetActive(false);
                }

                if ((Main.platformType == MyConst.PlatformType.ZHANGQU && ZhangQuGameSdk.isOpenUserCenterSupport() == "1") ||
                    (Main.platformType == MyConst.PlatformType.QUICKSDK && QuickSDKGameSdk.isOpenUserCenterSupport() == "1"))
                {
                    print("ZhangQuGameSdk.isOpenUserCenterSupport()||QuickSDKGameSdk.isOpenUserCenterSupport()");
                    // On these platforms the forum button is reused for the SDK user center and
                    // relabelled through its first child's UILabel.
                    itemLabel = BbsButton.transform.GetChild(0).GetComponent<UILabel>();
                    itemLabel.text = StormLocalization.Get("GAME_usercenter");
                    BbsButton.transform.localPosition = positionArray[positionIndex++];
                }
                else
                {
                    BbsButton.SetActive(false);
                }

                // The bug button is always kept on these platforms and is relabelled as customer
                // service.
                BugButton.transform.localPosition = positionArray[positionIndex++];
                itemLabel = BugButton.transform.GetChild(0).GetComponent<UILabel>();
                itemLabel.text = StormLocalization.Get("GAME_service");

                if ((Main.platformType == MyConst.PlatformType.ZHANGQU && ZhangQuGameSdk.isopenUserLogoutSupport() == "1") ||
                    (Main.platformType == MyConst.PlatformType.QUICKSDK && QuickSDKGameSdk.isopenUserLogoutSupport() == "1"))
                {
                    itemLabel = LogoutButton.transform.GetChild(0).GetComponent<UILabel>();
                    itemLabel.text = StormLocalization.Get("GAME_cancellation");
                    LogoutButton.transform.localPosition = positionArray[positionIndex++];
                }
                else
                {
                    LogoutButton.SetActive(false);
                }
            }
            else
            {
                // These are the same default labels used when there is no platform controller.
                UILabel itemLabel = null;
                itemLabel = BbsButton.transform.GetChild(0).GetComponent<UILabel>();
                itemLabel.text = StormLocalization.Get("OPEN_BBS");
                itemLabel = BugButton.transform.GetChild(0).GetComponent<UILabel>();
                itemLabel.text = StormLocalization.Get("GAME_FEEDBACK");
                itemLabel = LogoutButton.transform.GetChild(0).GetComponent<UILabel>();
                itemLabel.text = StormLocalization.Get("OUT_ACCOUNT");
            }
        }
        else
        {
            UILabel itemLabel = null;
            itemLabel = BbsButton.transform.GetChild(0).GetComponent<UILabel>();
            itemLabel.text = StormLocalization.Get("OPEN_BBS");
            itemLabel = BugButton.transform.GetChild(0).GetComponent<UILabel>();
            itemLabel.text = StormLocalization.Get("GAME_FEEDBACK");
            itemLabel = LogoutButton.transform.GetChild(0).GetComponent<UILabel>();
            itemLabel.text = StormLocalization.Get("OUT_ACCOUNT");
        }
    }
    /// <summary>
    /// Slides the knob to x 132 when on or x 69 when off, over speed seconds (0 when once is set),
    /// and swaps the on and off backgrounds to match.
    /// </summary>
    void SetMusicUI(bool onoff, bool once = false)
    {
        if (onoff)
        {
            TweenPosition.Begin(MusicSprite.gameObject, once ? 0 : speed, new Vector3(132, 0, 0));
            MusicBackGroundOn.gameObject.SetActive(true);
            MusicBackGroundOff.gameObject.SetActive(false);
        }
        else
        {
            TweenPosition.Begin(MusicSprite.gameObject, once ? 0 : speed, new Vector3(69, 0, 0));
            MusicBackGroundOn.gameObject.SetActive(false);
            MusicBackGroundOff.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Same switch layout as SetMusicUI, applied to the sound knob and its backgrounds.
    /// </summary>
    void SetSoundUI(bool onoff, bool once = false)
    {
        if (onoff)
        {
            TweenPosition.Begin(SoundSprite.gameObject, once ? 0 : speed, new Vector3(132, 0, 0));
            SoundBackGroundOn.gameObject.SetActive(true);
            SoundBackGroundOff.gameObject.SetActive(false);
        }
        else
        {
            TweenPosition.Begin(SoundSprite.gameObject, once ? 0 : speed, new Vector3(69, 0, 0));
            SoundBackGroundOn.gameObject.SetActive(false);
            SoundBackGroundOff.gameObject.SetActive(true);
        }
    }

    protected override void _OnClose()
    {

    }

    public void SetMusic()
    {
        // Flips the stored state, then redraws from the getter so the switch shows the value
        // AudioMgr now holds.
        AudioMgr.SetMusicOnOff(!AudioMgr.GetMusicOnOff);
        SetMusicUI(AudioMgr.GetMusicOnOff);
    }

    public void SetSound()
    {
        // Same flip-then-redraw order as SetMusic, for sound effects.
        AudioMgr.SetVoiceOnOff(!AudioMgr.GetVoiceOnOff);
        SetSoundUI(AudioMgr.GetVoiceOnOff);
    }

    public void SetGameGraphicsHight()
    {
        SetGameGraphicsType(GameGraphicsType.HIGH);
    }

    public void SetGameGraphicsLow()
    {
        SetGameGraphicsType(GameGraphicsType.LOW);
    }

    /// <summary>
    /// Saves the choice through GameSettingData, then lights only the highlight whose index equals
    /// the enum's int value; a type that casts to 1 lights element 1 alone.
    /// </summary>
    void SetGameGraphicsType(GameGraphicsType graphicsType)
    {
        GameSettingData.instance.SetGraphicsType(graphicsType);
        for (int i = 0; i < GameGraphicsHighlight.Length; i++)
        {
            GameGraphicsHighlight[i].SetActive((int)graphicsType == i);
        }
    }

    /// <summary>
    /// Toggle change handler: checked maps to SHOW, unchecked to NOSHOW.
    /// </summary>
    public void OnShowBattleNumberValueChange()
    {
        if (gameObjectToggleShowBattleNumber.value)
        {
            SetShowBattleNumber();
        }
        else
        {
            SetNoShowBattleNumber();
        }
    }

    /// <summary>
    /// Checked enables push messages. Unchecked disables them, and GameSettingData then cancels all
    /// pending notifications.
    /// </summary>
    public void OnPushMessageValueChange()
    {
        if (gameObjectTogglePushMessage.value)
        {
            SetPushMessage();
        }
        else
        {
            SetNoPushMessage();
        }
    }

    public void SetShowBattleNumber()
    {
        SetShowBattleNumberType(ShowBattleNumberType.SHOW);
    }

    public void SetNoShowBattleNumber()
    {
        SetShowBattleNumberType(ShowBattleNumberType.NOSHOW);
    }
    public void SetPushMessage()
    {
        SetPushMessageType(PushMessageStatus.ENABLE);
    }
    public void SetNoPushMessage()
    {
        SetPushMessageType(PushMessageStatus.DISABLE);
    }
    void SetPushMessageType(PushMessageStatus type)
    {
        // GameSettingData applies the value to NotificationManager and saves it only if it
        // changed.
        GameSettingData.instance.SetPushMesageType(type);
    }
    void SetShowBattleNumberType(ShowBattleNumberType battleNumberType)
    {
        // GameSettingData writes the value into BattleTip and saves it only if it changed.
        GameSettingData.instance.SetBattleNumberType(battleNumberType);
    }

    /// <summary>
    /// ZHANGQU and QUICKSDK log out through their own SDK. Any other platform, or a missing
    /// platform controller, calls Main.ReturnTOLogin directly.
    /// </summary>
    public void LogoutAccount()
    {
        BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (platform != null)
        {
            if (Main.platformType == MyConst.PlatformType.ZHANGQU || Main.platformType == MyConst.PlatformType.QUICKSDK)
            {
                if (Main.platformType == MyConst.PlatformType.ZHANGQU)
                {
                    ZhangQuGameSdk.openUserLogout();
                }
                else if (Main.platformType == MyConst.PlatformType.QUICKSDK)
                {
                    QuickSDKGameSdk.logout();
                }
            }
            else
            {
                Main.ReturnTOLogin(true);
            }
        }
        else
        {
            Main.ReturnTOLogin(true);
        }
    }

    /// <summary>
    /// ZHANGQU and QUICKSDK open the SDK user center instead of the forum and return early. TENCENT
    /// builds a forum link from its SDK values, and every other case opens the forum address from
    /// SetUpInfoManager.
    /// </summary>
    public void OpenBBS()
    {
        BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (platform != null)
        {
            if (Main.platformType == MyConst.PlatformType.ZHANGQU || Main.platformType == MyConst.PlatformType.QUICKSDK)
            {
                if (Main.platformType == MyConst.PlatformType.ZHANGQU)
                {
                    ZhangQuGameSdk.openUserCenter();
                }
                else if (Main.platformType == MyConst.PlatformType.QUICKSDK)
                {
                    QuickSDKGameSdk.openUserCenter();
                }
                return;
            }
        }
        if (Main.platformType == MyConst.PlatformType.TENCENT)
        {
            // pfkey is 1 when TencentGameSdk reports platform type 0, and 2 for any other type.
            int pfkey = 1;
            if (TencentGameSdk.getPlatformType() == 0)
            {
                pfkey = 1;
            }
            else
            {
                pfkey = 2;
            }
            // uid, openkey, app id and pfkey are joined with commas and Base64-encoded. The link
            // template is then filled with fid, the encoded state, uid and pfkey, in that order.
            string state = TencentGameSdk.getUID() + "," + TencentGameSdk.getOpenkey() + "," + TencentConfig.appid + "," + pfkey;

            string openUrl = string.Format(TencentConfig.annoumentQQ,
                  TencentConfig.fid,
                  MUtils.EncodeBase64(state),
                  TencentGameSdk.getUID(), pfkey);
            print("openbbs");
            Application.OpenURL(openUrl);
        }
        else
        {
            Application.OpenURL(SetUpInfoManager.GetInstance().GetBBSAddress());
        }
    }

    /// <summary>
    /// The address is read from the localization table rather than from SetUpInfoManager.
    /// </summary>
    public void OpenFB()
    {
        Application.OpenURL(StormLocalization.Get("setting_info_FB_address"));

    }
    public void OpenAnnouncement()
    {
        Main.GetInstance().OpenGameNotice();
    }

    /// <summary>
    /// YOUKU variants bind a visitor account through EFUNFUNGameSDK only when isYk is set, and
    /// otherwise do nothing. Other platforms open the bind panel only for a YK login, setting
    /// isBindAccountIng before opening it.
    /// </summary>
    public void AccountBind()
    {
        BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (platform != null)
        {
            if (Main.platformType == MyConst.PlatformType.YOUKU || Main.platformType == MyConst.PlatformType.YOUKU_YYB || Main.platformType == MyConst.PlatformType.YOUKU_360)
            {
                if (EFUNFUNCallback.isYk)
                {
                    EFUNFUNGameSDK.BindVisitor();
                }
                return;
            }
        }

        if (LoginManager.isYKLogin)
        {
            LoginManager.isBindAccountIng = true;
            UIPanelManagerGlobal.GetInstance().OpenPanel("BindAccountRegistpanel");
        }
    }

    /// <summary>
    /// Outside the YOUKU variants, the bind button follows LoginManager.isYKLogin every frame, so a
    /// login change while the panel is open shows up without reopening it.
    /// </summary>
    void Update()
    {
        if (!(Main.platformType == MyConst.PlatformType.YOUKU || Main.platformType == MyConst.PlatformType.YOUKU_YYB || Main.platformType == MyConst.PlatformType.YOUKU_360))
        {
            if (LoginManager.isYKLogin != AccountBindButton.activeSelf)
            {
                AccountBindButton.SetActive(LoginManager.isYKLogin);
            }
        }

    }

    /// <summary>
    /// ZHANGQU and QUICKSDK open their SDK's customer feedback. Everything else, including a
    /// missing platform controller, opens the bug report address.
    /// </summary>
    public void FeedBackBug()
    {
        BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (platform != null)
        {
            if (Main.platformType == MyConst.PlatformType.ZHANGQU || Main.platformType == MyConst.PlatformType.QUICKSDK)
            {
                if (Main.platformType == MyConst.PlatformType.ZHANGQU)
                {
                    ZhangQuGameSdk.openCustomerFeedback();
                }
                else if (Main.platformType == MyConst.PlatformType.QUICKSDK)
                {
                    QuickSDKGameSdk.openCustomerFeedback();
                }
                return;
            }
        }
        Application.OpenURL(SetUpInfoManager.GetInstance().GetBugReportAddress());
    }

    public void ShowTeam()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("TeamPanel");
    }

    /// <summary>
    /// Returns to login first. It then asks the platform controller to switch account, or sets
    /// LS_SWITCH_USER for YOUKU variants and when there is no controller.
    /// </summary>
    public void SwitchUser()
    {
        Main.ReturnTOLogin(true, true);
        BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (platform != null && Main.platformType != MyConst.PlatformType.YOUKU && Main.platformType != MyConst.PlatformType.YOUKU_YYB && Main.platformType != MyConst.PlatformType.YOUKU_360)
        {
            platform.SwitchAccount();
        }
        else
        {
            LoginManager.GetInstance().SetLoginState(LoginState.LS_SWITCH_USER);
        }
    }
    /// <summary>
    /// Does nothing outside the YOUKU variants; the customer service button is only shown for them
    /// on open.
    /// </summary>
    public void OpenKefu()
    {
        if (Main.platformType == MyConst.PlatformType.YOUKU || Main.platformType == MyConst.PlatformType.YOUKU_YYB || Main.platformType == MyConst.PlatformType.YOUKU_360)
        {
            EFUNFUNGameSDK.OpenKefu();
        }
    }

    public void OpenGift()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("CDKPanel");
    }

    /// <summary>
    /// Copies the QQ address from SetUpInfoManager through AndroidIntraction and shows a fixed
    /// confirmation tip.
    /// </summary>
    public void CopyQQ()
    {
        AndroidIntraction.CopyText(SetUpInfoManager.GetInstance().GetQQAddress());
        UIPopTipsManager.PopText("qq号已经复制到剪切版");
    }
}
