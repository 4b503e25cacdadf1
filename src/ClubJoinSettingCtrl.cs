/*
 * Editing widget for a club's join conditions: join type, minimum level and minimum VIP, held in
 * public fields that the create and settings panels read. The public SetData loads level bounds
 * from static data and the initial values. Buttons step each value with wrap-around, and holding a
 * level button repeats a step of 10 about every third of a second through Update.
 */
using UnityEngine;
using com.belsara.fengbao.message;

public class ClubJoinSettingCtrl : MonoBehaviour
{
    [HideInInspector]
    public int limitType = CommonDefine.ClubLimitType.FREE;
    /// <summary>
    /// Stays 50 until SetData replaces it with the playerEnd constant.
    /// </summary>
    private int limitMaxLevel = 50;

    [HideInInspector]
    public int limitLevel;

    [HideInInspector]
    public int limitVip;

    public UILabel labelLimitVip;
    public UILabel labelLimitType;
    public UILabel labelLimitLv;

	/// <summary>
	/// Taken from the openLv of new-function template 47 in SetData.
	/// </summary>
	private int limitMinLevel;

	private bool isAddLvBtnPressed = false;                      // 加限制等级按键是否按下
	private bool isDecrLvBtnPressed = false;                     // 减限制等级按键是否按下

	private float timer = 0f;                                    // 记录加减限制等级按键持续时长

	/// <summary>
	/// Runs only while a level button is held. The timer is zeroed on press, so the first repeat
	/// comes about 0.33 s later and then about every 0.33 s.
	/// </summary>
	void Update()
	{
		if (!isAddLvBtnPressed && !isDecrLvBtnPressed)
			return;
		
		timer += Time.deltaTime;
		if (timer > 0.3333f)
		{
			if (isAddLvBtnPressed) {
				OnAddLvBtnPressHolding ();
			} else {
				OnDecrLvBtnPressHolding ();
			}

			timer = 0F;
		}
	}

    /// <summary>
    /// -1 selects the minimum level and -2 the maximum. Other values below the minimum are raised
    /// to it, but values above the maximum are kept as given.
    /// </summary>
    public void SetData(int _limitType, int _limitLv, int _limitVIp)
    {
        limitMaxLevel = StaticDataCenter.GetConstVO().playerEnd;
            limitMinLevel = NewFunctionTemplateVODataCenter.GetTemplateVO (47).openLv;
		if (_limitLv == -1) {
			_limitLv = limitMinLevel;
		} else if (_limitLv == -2) {
			_limitLv = limitMaxLevel;
		} else if (_limitLv < limitMinLevel) {
			_limitLv = limitMinLevel;
		}

        limitType = _limitType;
        limitLevel = _limitLv;
        limitVip = _limitVIp;
        
        SetData();
    }

    private void SetData()
    {
        string[] limitTypeTxts = new string[] { "ClubJoinSetting_Everybody", "ClubJoinSetting_Check", "ClubJoinSetting_Nobody" };
        // limitType is 1-based: 1 picks the first key, 3 the last.
        labelLimitType.text	= StormLocalization.Get(limitTypeTxts[limitType-1]);
        labelLimitLv.text = string.Format ("Lv.{0}{1}", limitLevel, StormLocalization.Get("ID_General_AtLeast"));
        labelLimitVip.text = string.Format ("V{0}{1}", limitVip, StormLocalization.Get("ID_General_AtLeast"));
    }

    #region UI响应事件
	
	public void OnPreVipLvBtnClicked()
	{
		// VIP wraps around: "previous" at 0 jumps to the vip constant, and "next" at that constant
		// returns to 0.
		limitVip = limitVip > 0 ? limitVip - 1 : StaticDataCenter.GetConstVO().vip;
        SetData();
	}
	public void OnNextVipLvBtnClicked()
	{
		limitVip = limitVip < StaticDataCenter.GetConstVO().vip ? limitVip + 1 : 0;
        SetData();
	}

	public void OnPreTypeBtnClicked()
	{
		// Type cycles between FREE and FORBIDDEN in both directions.
		limitType = limitType > CommonDefine.ClubLimitType.FREE ? limitType - 1 : CommonDefine.ClubLimitType.FORBIDDEN;
        SetData();
	}
	public void OnNextTypeBtnClicked()
	{
		limitType = limitType < CommonDefine.ClubLimitType.FORBIDDEN ? limitType + 1 : CommonDefine.ClubLimitType.FREE;
        SetData();
	}

	public void OnDecrLvBtnPress()
	{
		isAddLvBtnPressed = false;
		isDecrLvBtnPressed = true;
		timer = 0;
	}

	public void OnDecrLvBtnClicked()
	{
		DecrLv (1);
	}

	public void OnDecrLvBtnRelease()
	{
		isDecrLvBtnPressed = false;
	}

	public void OnDecrLvBtnPressHolding()
	{
		DecrLv (10);
	}
	
	public void OnAddLvBtnPress()
	{
		isAddLvBtnPressed = true;
		isDecrLvBtnPressed = false;
		timer = 0;
	}

	public void OnAddLvBtnClicked()
	{
		AddLv (1);
	}

	public void OnAddLvBtnRelease()
	{
		isAddLvBtnPressed = false;
	}

	public void OnAddLvBtnPressHolding()
	{
		AddLv (10);
	}

	/// <summary>
	/// Does nothing when joining is FORBIDDEN. With a maximum of 80 and n = 10, level 75 snaps to
	/// 80, and the next step from 80 wraps to the minimum.
	/// </summary>
	private void AddLv(int n)
	{
		if (limitType == CommonDefine.ClubLimitType.FORBIDDEN)
			return;

		if (limitLevel >= limitMaxLevel) {
			limitLevel = limitMinLevel;
		}else if(limitLevel >= limitMaxLevel - n){
			limitLevel = limitMaxLevel;
		}else{
			limitLevel += n;
		}
		SetData();
	}

	/// <summary>
	/// Mirror of AddLv. With a minimum of 20 and n = 10, level 25 snaps to 20, and the next step
	/// from 20 wraps to the maximum.
	/// </summary>
	private void DecrLv(int n)
	{
		if (limitType == CommonDefine.ClubLimitType.FORBIDDEN)
			return;

		if (limitLevel <= limitMinLevel) {
			limitLevel = limitMaxLevel;
		}else if(limitLevel <= limitMinLevel + n){
			limitLevel = limitMinLevel;
		}else{
			limitLevel -= n;
		}
		SetData();
	}

    #endregion
}
