/*
 * Holds three player settings (graphics quality, damage-number display and push notifications) and
 * stores them in PlayerPrefs. Awake publishes the static instance and loads the stored values.
 * Each setter pushes its value into the live system on every call, but writes to PlayerPrefs only
 * when the value changes. SaveData writes all three keys together.
 */
using UnityEngine;

public class GameSettingData : MonoBehaviour {
    public static GameSettingData instance = null;
    private GameGraphicsType gameGraphicsType;
    private ShowBattleNumberType showBattleNumberType = ShowBattleNumberType.SHOW;
    private PushMessageStatus enablePushMessage = PushMessageStatus.ENABLE;
    void Awake()
    {
        instance = this;
        LoadData();
    }

    public GameGraphicsType GetGameGraphicsType
    {
        get { return gameGraphicsType;  }
    }

    public void SetGraphicsType(GameGraphicsType graphics)
    {
        // This runs even when the value is unchanged, so LoadData can pass loaded values through
        // the setter without causing a save.
        ParticleQualityManager.lowQuality = graphics == GameGraphicsType.LOW;

        if (gameGraphicsType != graphics)
        {
            gameGraphicsType = graphics;
            SaveData();
        }
    }


    public ShowBattleNumberType GetShowBattleNumberType
    {
        get { return showBattleNumberType; }
    }

    public void SetBattleNumberType(ShowBattleNumberType battleNumberType)
    {
        // The enum's int value is written straight into BattleTip.showDamageType.
        BattleTip.showDamageType = (int)battleNumberType;
        if (showBattleNumberType != battleNumberType)
        {
            showBattleNumberType = battleNumberType;
            SaveData();
        }

    }
    public void SetPushMesageType(PushMessageStatus type)
    {
        // When notifications end up disabled, every scheduled notification is cancelled, even if
        // the stored setting did not change.
        NotificationManager.GetInstance().EableNotification = type == PushMessageStatus.ENABLE?true:false;
        if (!NotificationManager.GetInstance().EableNotification)
        {
            NotificationManager.GetInstance().CancelAllNotify();
        }
        if (enablePushMessage != type)
        {
            enablePushMessage = type;
            SaveData();
        }
    }

    private void LoadData()
    {
        gameGraphicsType = (GameGraphicsType)PlayerPrefs.GetInt("GameGraphicsType", 0);
        // The field already holds the loaded value, so this call only applies it and the equality
        // check skips saving.
        SetGraphicsType(gameGraphicsType);

        showBattleNumberType = (ShowBattleNumberType)PlayerPrefs.GetInt("ShowBattleNumberType", 1);
        SetBattleNumberType(showBattleNumberType);
        // MyIcon is read here but SaveData does not write it.
        Main.myIcon = PlayerPrefs.GetInt("MyIcon", 0);
        enablePushMessage = (PushMessageStatus)PlayerPrefs.GetInt("PushMessageStatus", 1);
        SetPushMesageType(enablePushMessage);
    }

    private void SaveData()
    {
        PlayerPrefs.SetInt("GameGraphicsType", (int)gameGraphicsType);
        PlayerPrefs.SetInt("ShowBattleNumberType", (int)showBattleNumberType);
        PlayerPrefs.SetInt("PushMessageStatus", (int)enablePushMessage);
        PlayerPrefs.Save();
    }
}
