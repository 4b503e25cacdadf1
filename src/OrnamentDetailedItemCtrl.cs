/*
 * Fills one row of an ornament detail list with the name, level, the hero it is equipped on, and
 * two blocks of properties: one for strengthening and one for refining. SetInfo casts the grid
 * item's data to OrnamentDataInfo and stores it in ornamentData. If both the template and the bag
 * info are present, it calls SetStrengthPropertyAttData and then SetRefinePropertyAttData, and
 * both read that stored field. The two buttons and the icon all open another panel with the same
 * stored ornamentData. The strengthen button passes 0 and the refine button passes 1 to the shared
 * strengthen/refine panel.
 */
using UnityEngine;

/// <summary>
/// 饰品详细面板 角色饰品已装备情况 
/// </summary>
public class OrnamentDetailedItemCtrl : UISuperGridItemCtrl
{
	public UILabel lblName;
	public UILabel lblLevel;
	public GameObject objAlreadyEquip;
	public UILabel lblEquipHeroDes;
	public UIIconCtrl equipIcon;
	public UIButton btnQiangHua;
	public UIButton btnJinLian;
	public GameObject strengthInfoObj;
	public UILabel lblStrengthLv;
	public UILabel lblStrengthProperty1;
	public UILabel lblStrengthAddValue1;
	public UILabel lblStrengthProperty2;
	public UILabel lblStrengthAddValue2;
	public UILabel lblStrengthProperty3;
	public UILabel lblStrengthAddValue3;
	public GameObject refineInfoObj;
	public UILabel lblRefineLv;
	public UILabel lblRefineProperty1;
	public UILabel lblRefineValue1;
	public UILabel lblRefineProperty2;
	public UILabel lblRefineValue2;
	public UILabel lblRefineProperty3;
	public UILabel lblRefineValue3;

	//------------- data -------------------
	public OrnamentDataInfo ornamentData;
	private int consume;
	
	/// <summary>
	/// If the template or the bag info is null, nothing is updated, so every label keeps whatever
	/// it showed before.
	/// </summary>
	public override void SetInfo(UISuperGridItemInfo data) {
		this.ornamentData = (OrnamentDataInfo)data.mDataBase;
		OrnamentsTemplateVO ornaTempInfo = ornamentData.ornamentsTempVO; 
		OrnamentsInfo ornaInfo = ornamentData.OrnamentBagInfo;
		
		if (ornaTempInfo != null && ornaInfo != null) {
			this.equipIcon.SetOrnamentWithOutName (this.ornamentData);
			if (lblName != null) {
				lblName.text = MUtils.GetHeroQualityColor(ornaTempInfo.grade) + StormLocalization.Get(ornaTempInfo.nameID) + "[-]";
			}
			if (lblLevel != null) {
				lblLevel.text = "Lv." + ornaInfo.lv.ToString();
			}
			// A heroKey of 0 means the ornament is not equipped. The badge is shown only for a
			// nonzero key, and only then is the owner looked up.
			objAlreadyEquip.SetActive(!(ornamentData.OrnamentBagInfo.heroKey == 0));
			if (ornamentData.OrnamentBagInfo.heroKey != 0) {
				HeroData owner = HeroDataCenter.GetHeroDataByHeroKey (ornamentData.OrnamentBagInfo.heroKey);
				if (owner != null) {
					// Builds a quality colour tag, the hero name in parentheses, and the closing
					// [-] tag. If the hero key resolves to no HeroData, the label is cleared
					// instead.
					this.lblEquipHeroDes.text = string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(owner.heroTmpl.grade), StormLocalization.Get(owner.heroTmpl.nameType));
				} else {
					this.lblEquipHeroDes.text = string.Empty;
				}
			} 
			SetStrengthPropertyAttData ();
			SetRefinePropertyAttData ();
		}

	}
	/// <summary>
	/// for 强化属性内容
	/// </summary>
	public void SetStrengthPropertyAttData()
	{
		// Experience-type ornaments (JINGYANSHIPING) cannot be strengthened, so both the info
		// block and the button are hidden for them.
		EmEquipPosition equipType = (EmEquipPosition)(ornamentData.ornamentsTempVO.equipType);
		strengthInfoObj.SetActive (equipType != EmEquipPosition.JINGYANSHIPING);
		btnQiangHua.gameObject.SetActive (equipType != EmEquipPosition.JINGYANSHIPING);
		
		// All slots are blanked first because the loop below treats an empty value label as a free
		// slot. Without this reset, text from a previous item would block slots.
		lblStrengthLv.text = "Lv.0";
		lblStrengthProperty1.text = string.Empty;
		lblStrengthAddValue1.text = string.Empty;
		lblStrengthProperty2.text = string.Empty;
		lblStrengthAddValue2.text = string.Empty;
		lblStrengthProperty3.text = string.Empty;
		lblStrengthAddValue3.text = string.Empty;
		
		OrnamentsTemplateVO ornaTempInfo = ornamentData.ornamentsTempVO; 
		OrnamentsInfo ornaInfo = ornamentData.OrnamentBagInfo;
		if (ornaTempInfo != null && ornaInfo != null) {
			lblStrengthLv.text = "Lv." + ornaInfo.lv.ToString();
			// These three arrays are parallel and are read with the same index i: growth per
			// level, base value, and localisation key. Their order must stay aligned, since
			// indices 0 and 1 are treated as flat values below.
			int[] propUpArray = new int[]{ornaTempInfo.attackUp, ornaTempInfo.hpUp, ornaTempInfo.hitUp, ornaTempInfo.critUp, 
				ornaTempInfo.dodgeUp, ornaTempInfo.tenacityup, ornaTempInfo.blockup, ornaTempInfo.stormup};
			
			int[] propArray = new int[]{ornaTempInfo.attack, ornaTempInfo.hp, ornaTempInfo.hit, ornaTempInfo.crit, 
				ornaTempInfo.dodge, ornaTempInfo.tenacity, ornaTempInfo.block, ornaTempInfo.storm};
			string[] propName = new string[]{"EquipRefineType1", "EquipRefineType3", "EquipRefineType7", "EquipRefineType4", 
				"EquipRefineType6", "EquipRefineType5", "EquipRefineType8", "EquipRefineType9"};
			
			// Only properties with a nonzero growth value are shown, even if their base value is
			// nonzero. The three slots are filled in array order, and any nonzero property beyond
			// the third is dropped.
			for (int i = 0; i < propUpArray.Length; i ++) {
				if (propUpArray[i] != 0) {
					// The value text is never empty once written, because ToString always yields
					// digits. That is why it works as the test for whether a slot is taken.
					if (lblStrengthAddValue1.text == string.Empty) {
						lblStrengthProperty1.text = StormLocalization.Get(propName[i]) + ":";
						// Indices 0 and 1 (attack, hp) are shown as integers, and the rest as
						// percentages in hundredths. For example, base 200, growth 50 and lv 3
						// give 350, shown as "3.5%", or as "350" for attack.
						if (i > 1) {
							lblStrengthAddValue1.text = (((propArray[i] + propUpArray[i] * ornaInfo.lv)/100f).ToString()) + "%";
						} else {
							lblStrengthAddValue1.text = (propArray[i] + propUpArray[i] * ornaInfo.lv).ToString();
						}
						
					} else if (lblStrengthAddValue2.text == string.Empty) {
						lblStrengthProperty2.text = StormLocalization.Get(propName[i]) + ":";
						if (i > 1) {
							lblStrengthAddValue2.text = (((propArray[i] + propUpArray[i] * ornaInfo.lv)/100f).ToString()) + "%";
						} else {
							lblStrengthAddValue2.text = (propArray[i] + propUpArray[i] * ornaInfo.lv).ToString();
						}
						
					} else if (lblStrengthAddValue3.text == string.Empty) {
						lblStrengthProperty3.text = StormLocalization.Get(propName[i]) + ":";
						if (i > 1) {
							lblStrengthAddValue3.text = (((propArray[i] + propUpArray[i] * ornaInfo.lv)/100f).ToString()) + "%";
						} else {
							lblStrengthAddValue3.text = (propArray[i] + propUpArray[i] * ornaInfo.lv).ToString();
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// for 饰品精炼属性介绍
	/// </summary>
	public void SetRefinePropertyAttData()
	{
		// This method expects the template and the bag info to be non-null, which SetInfo checks
		// before calling it.
		EmEquipPosition equipType = (EmEquipPosition)(ornamentData.ornamentsTempVO.equipType);
		// Refining is offered only for grade 3 and above, and never for experience-type ornaments.
		refineInfoObj.SetActive (ornamentData.ornamentsTempVO.grade >= 3 && equipType != EmEquipPosition.JINGYANSHIPING);
		btnJinLian.gameObject.SetActive (ornamentData.ornamentsTempVO.grade >= 3 && equipType != EmEquipPosition.JINGYANSHIPING);
		
		lblRefineLv.text = "0";
		lblRefineProperty1.text = string.Empty;
		lblRefineValue1.text = string.Empty;
		lblRefineProperty2.text = string.Empty;
		lblRefineValue2.text = string.Empty;
		lblRefineProperty3.text = string.Empty;
		lblRefineValue3.text = string.Empty;
		
		OrnamentsTemplateVO ornaTempInfo = ornamentData.ornamentsTempVO; 
		OrnamentsInfo ornaInfo = ornamentData.OrnamentBagInfo;
		
		// The refine row is looked up by ornament id and current refine level. If none exists, the
		// offsets stay all zero and no refine rows appear, although the level text is still set.
		OrnamentsRefineTemplateVO refineTempVo = StaticDataCenter.GetOrnamentsRefineTemplateVO(ornaTempInfo.ornamentsID, ornaInfo.refinelv);
		lblRefineLv.text = ornaInfo.refinelv.ToString();
		int[] propOffsetArray = new int[8];
		if (refineTempVo != null) {
			propOffsetArray [0] = refineTempVo.attackUp2;
			propOffsetArray [1] = refineTempVo.hpUp2;
			propOffsetArray [2] = refineTempVo.hitUp2;
			propOffsetArray [3] = refineTempVo.critUp2;
			propOffsetArray [4] = refineTempVo.dodgeUp2;
			propOffsetArray [5] = refineTempVo.tenacityup2;
			propOffsetArray [6] = refineTempVo.blockUp2;
			propOffsetArray [7] = refineTempVo.stormUp2;
		}
		string[] propName = new string[]{"EquipRefineType1", "EquipRefineType3", "EquipRefineType7", "EquipRefineType4", 
			"EquipRefineType6", "EquipRefineType5", "EquipRefineType8", "EquipRefineType9"};
		
		// Every refine value is a percentage in hundredths, so 250 becomes "2.5%". Here a slot
		// counts as free when its property label is empty, and at most three rows are filled in
		// array order.
		for (int i = 0; i < propOffsetArray.Length; i ++) {
			if (propOffsetArray[i] != 0) {
				if (string.IsNullOrEmpty(lblRefineProperty1.text)) {
					lblRefineProperty1.text = StormLocalization.Get(propName[i]) + ":";
					lblRefineValue1.text = (((float)propOffsetArray[i]/100f).ToString()) + "%";
				} else if (string.IsNullOrEmpty(lblRefineProperty2.text)) {
					lblRefineProperty2.text = StormLocalization.Get(propName[i]) + ":";
					lblRefineValue2.text = (((float)propOffsetArray[i]/100f).ToString()) + "%";
				} else if (string.IsNullOrEmpty(lblRefineProperty3.text)) {
					lblRefineProperty3.text = StormLocalization.Get(propName[i]) + ":";
					lblRefineValue3.text = (((float)propOffsetArray[i]/100f).ToString()) + "%";
				}
			}
		}
	}
	
	/// <summary>
	/// 强化饰品
	/// </summary>
	public void OnBtnQiangHuaClicked()
	{
		if (ornamentData != null) {
			UIPanelManagerMainCity.GetInstance().OpenPanel("OrnamentStrengthAndRefiningPanel",ornamentData,0);
		}
	}
	/// <summary>
	/// 精炼饰品
	/// </summary>
	public void OnBtnJingLianClicked()
	{
		if (ornamentData != null) {
			UIPanelManagerMainCity.GetInstance().OpenPanel("OrnamentStrengthAndRefiningPanel",ornamentData,1);
		}
		
	}
	
	public void OnIconClicked( UIIconCtrl icon )
	{
		
		// Opens the global detail panel, passing 1 and the stored data. This is a different call
		// than the strengthen/refine panel opened by the buttons.
		UIPanelManagerGlobal.GetInstance().OpenPanel( "OrnamentDetailPanel", 1, ornamentData );
		
	}

	private void GoToJuBaoPen()
	{
		Debug.Log ("前往聚宝盆功能快速获取铜钱,但是这里还没实现的。");
	}
}
