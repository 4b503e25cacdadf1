/*
 * Fills one NGUI item icon (name, count, image, upgrade image, star count, quality frame and
 * fragment mark) from raw values or from a CommonItemInfoBundle looked up by type and id, and
 * handles clicks on it. The id-based and data-object setters hand their values to one of two core
 * setters: SetInfo shows what it is given, while SetInfoWithJudge hides any part that has nothing
 * to show. Each widget reference is optional and is skipped when unassigned. The itemType and
 * itemId recorded by some setters are what OnClick sends to the tips popup; otherwise the click is
 * forwarded by SendMessage.
 */
using UnityEngine;

public class UIIconCtrl : MonoBehaviour {
	public UIImageCtrl heroLevelImg;
	public UIImageCtrl iconImg;
	public UISprite qualityBg;
	public UILabel lblName;
	public UILabel lblNumber;
	public UILabel lblStar;
	
	public UISprite heroFragmentMark;
	public GameObject msgReceiver;
	public bool showTipsOnClick;
	public string functionName = string.Empty;

	/// <summary>
	/// Caller data that every SetInfo or SetInfoWithJudge call replaces, null included; a receiver
	/// reached through OnClick gets this control and can read it from here.
	/// </summary>
	[HideInInspector]
	public object[] userDataArray;
	[HideInInspector]
	public ItemDataInfo itemData;
	
	/// <summary>
	/// Only the id-based and ornament setters write itemType and itemId, and OnClick uses them to
	/// open the tips popup.
	/// </summary>
	[HideInInspector]
	public int itemType;
	[HideInInspector]
	public int itemId;

	/// <summary>
	/// Always shows the name and count labels, so an empty name or a zero count is still displayed.
	/// The icon and upgrade image appear only for a positive p_nImageID, and the star label only
	/// for a non-negative lblStarCount.
	/// </summary>
	public void SetInfo(string name, long number, int p_nImageID, int grade = -1, int p_heroUpImg = 0, object[] _userDataArray = null, bool isGoldPurpleHero = false, bool isHeroFragment = false, int lblStarCount = -1) {
		//icon的名称
		if (lblName != null) {
			lblName.gameObject.SetActive (true);
			lblName.text = name;
		}
		//Icon的数量
		if (lblNumber != null) {
			lblNumber.gameObject.SetActive(true);
			lblNumber.text = MUtils.FormatNumber(number);	
		}
		//icon图标
		if (iconImg != null) {
			if( p_nImageID > 0){
				iconImg.gameObject.SetActive(true);
				iconImg.SetImage (p_nImageID);	
			}
			else{
				iconImg.gameObject.SetActive(false);
			}
		}
		//设置英雄图标（可进阶的）
		if (heroLevelImg != null ) {
			if(p_nImageID > 0){
				heroLevelImg.gameObject.SetActive(true);
				heroLevelImg.SetImage (p_heroUpImg);
				heroLevelImg.uiSprite.color = MUtils.GetQualityColor(grade);
			}
			else{
				heroLevelImg.gameObject.SetActive(false);
			}
		}
		//设置英雄星级
		if (lblStar != null){
			if (lblStarCount < 0) {
				lblStar.gameObject.SetActive(false);
			}else{
				lblStar.gameObject.SetActive(true);
				lblStar.text =  lblStarCount.ToString();
			}
		}
		//设置品质
		if (grade > 0 && qualityBg != null) {
			qualityBg.spriteName = MUtils.GetQualityBgName (grade, isGoldPurpleHero);
		}
		//是否是碎片 碎片需要底部提示
		if (heroFragmentMark != null) {
			heroFragmentMark.gameObject.SetActive(isHeroFragment);
			heroFragmentMark.spriteName = MUtils.GetFragmentQualityBgName(grade, isGoldPurpleHero);
		}
		//用户数据
		userDataArray = _userDataArray;
	}

    #region 道具 宝石 坐骑等
    /// <summary>
    /// Looks the item up by type and id and replaces its owned count with count, so the default -1
    /// is formatted and shown as it is. The name is wrapped in a quality colour prefix and the NGUI
    /// colour end tag [-].
    /// </summary>
    public void SetInfo(int id, int type, int count = -1, object[] _userDataArray = null)
    {
        itemType = type;
        itemId = id;
        CommonItemInfoBundle info = MaterialOriginPanel.GetCommonItemInfo(type, id);
        info.ownCount = count;
        string tempName = MUtils.GetItemQualityColor(info.grade) + info.myName + "[-]";
        this.SetInfo(tempName, info.ownCount, info.iconID, info.grade, info.heroLevelIconID, _userDataArray, info.isGoldPurpleHero, info.isHeroFragment,info.textStar);
    }
    #endregion

	public void SetInfoWithJudge(int type, int id){
		itemType = type;
		itemId = id;
		CommonItemInfoBundle info = MaterialOriginPanel.GetCommonItemInfo(itemType, itemId);
		SetInfoWithJudge (info.myName, info.ownCount, info.iconID, info.grade, info.heroLevelIconID,null, info.isGoldPurpleHero, info.isHeroFragment, info.textStar);
	}

	public void SetInfoWithJudge(CommonItemInfoBundle bundle){
		itemType = bundle.itemType;
		itemId = bundle.itemID;
		SetInfoWithJudge (bundle.myName, bundle.ownCount, bundle.iconID, bundle.grade, bundle.heroLevelIconID,null, bundle.isGoldPurpleHero, bundle.isHeroFragment, bundle.textStar);
	}

	/// <summary>
	/// Unlike SetInfo, this hides each part that has nothing to show: an empty name, a count of
	/// zero or less, no image, no upgrade image, a grade of zero or less, or a negative star count.
	/// For example, grade 0 with count 5 shows the number but hides the quality frame.
	/// </summary>
	public void SetInfoWithJudge(string name, long number, int imageID, int grade, int p_heroUpImg = 0, object[] _userDataArray = null, bool isGoldPurpleHero = false, bool isHeroFragment = false, int lblStarCount = -1){
		//名称
		if (lblName != null) {
			if(string.IsNullOrEmpty(name) ){
				lblName.gameObject.SetActive(false);
			}else{
				lblName.gameObject.SetActive(true);
				lblName.text = MUtils.GetHeroQualityColor(grade) + name+"[-]";
			}
		}
		//数量
		if (lblNumber != null) {
			if(number <= 0){
				lblNumber.gameObject.SetActive(false);
			}else{
				lblNumber.gameObject.SetActive(true);
				lblNumber.text = MUtils.FormatNumber(number);	
			}
		}
		//图标
		if (iconImg != null) {
			if(imageID <= 0){
				iconImg.gameObject.SetActive(false);
			}
			else{
				iconImg.gameObject.SetActive(true);
				iconImg.SetImage (imageID);	
			}
		}
		//英雄进阶或者变身
		if (heroLevelImg != null ) {
			if(p_heroUpImg > 0){
				heroLevelImg.gameObject.SetActive(true);
				heroLevelImg.SetImage (p_heroUpImg);
				heroLevelImg.uiSprite.color = MUtils.GetQualityColor(grade);
			}
			else{
				heroLevelImg.gameObject.SetActive(false);
			}
		}
		//品质
		if (qualityBg != null) {
			if(grade <= 0){
				qualityBg.gameObject.SetActive(false);
			}else{
				qualityBg.gameObject.SetActive(true);
				qualityBg.spriteName = MUtils.GetQualityBgName (grade, isGoldPurpleHero);
			}
		}
		//底部碎片标识
		if (heroFragmentMark != null) {
			heroFragmentMark.gameObject.SetActive(isHeroFragment);
			heroFragmentMark.spriteName = MUtils.GetFragmentQualityBgName(grade, isGoldPurpleHero);
		}
		//星级
		if (lblStar != null) {
			if(lblStarCount < 0 ){
				lblStar.gameObject.SetActive(false);
			}else{
				lblStar.gameObject.SetActive(true);
				lblStar.text = lblStarCount.ToString();
			}
		}
		//用户数据
		userDataArray = _userDataArray;
	}

	/// <summary>
	/// A null name and a count of -1 hide both labels. An equipID above 99999 turns on the fragment
	/// mark, and isGold equal to 1 picks the gold variant of the frames.
	/// </summary>
	public void SetEquipWithOutName(EquipDataInfo equipData){
		SetInfoWithJudge(null, -1, equipData.equipTemplateVO.piture, equipData.equipTemplateVO.grade, 0, null, equipData.equipTemplateVO.isGold == 1, (equipData.equipTemplateVO.equipID > 99999));
	}

	public void SetOrnamentWithOutName(OrnamentDataInfo ornamentData){
		SetInfoWithJudge(null, -1, ornamentData.ornamentsTempVO.piture, ornamentData.ornamentsTempVO.grade, 0, null, ornamentData.ornamentsTempVO.isGold == 1, (ornamentData.ornamentsTempVO.ornamentsID > 99999));
		// These are set after the call because SetInfoWithJudge does not touch them; they point
		// OnClick's tips at this ornament.
		itemType = 14;
		itemId = ornamentData.ornamentsTempVO.ornamentsID;
	}

	public void SetItemWithOutName(ItemDataInfo itemData){
		// The item template's trait serves as the grade and uppicture as the upgrade image, and
		// the fragment mark stays off.
		SetInfoWithJudge(null, itemData.itemBagInfo.count, itemData.itemTemplateVO.piture, itemData.itemTemplateVO.trait, itemData.itemTemplateVO.uppicture, null, itemData.itemTemplateVO.isGold == 1 );
	}

	public void SetFragmentWithOutName(FragmentDataInfo fragmentData){
		SetInfoWithJudge(null, fragmentData.fragmentBagInfo.count, fragmentData.fragmentTemplateVO.piture, fragmentData.fragmentTemplateVO.grade, 0, null, false, true);
	}

	public void SetOrnamentChips(OrnamentChipsDataInfo data){
		SetInfoWithJudge(StormLocalization.Get(data.ornamentsTempVO.nameID), data.OrnamentChipsInfo.count, data.ornamentsTempVO.piture, data.ornamentsTempVO.grade, 0, null, data.ornamentsTempVO.isGold == 1, true);
	}
	public void SetOrnamentChipTempVO (OrnamentsTemplateVO data)
	{
		SetInfoWithJudge(StormLocalization.Get(data.nameID), 0, data.piture, data.grade, 0, null, data.isGold == 1, true);
	}

	/// <summary>
	/// Hides the image and text parts but keeps the quality frame visible with the grade-0 sprite.
	/// userDataArray and the item fields keep their values.
	/// </summary>
	public void SetNone(){
		if (heroLevelImg != null) {
			heroLevelImg.gameObject.SetActive (false);
		}
		if (iconImg != null) {
			iconImg.gameObject.SetActive(false);
		}
		if (lblName != null) {
			lblName.gameObject.SetActive (false);
		}
		if (lblNumber != null) {
			lblNumber.gameObject.SetActive (false);
		}
		if (qualityBg != null) {
			qualityBg.gameObject.SetActive(true);
			qualityBg.spriteName = MUtils.GetQualityBgName (0, false);
		}
		if (lblStar != null) {
			lblStar.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// NGUI sends OnClick to the clicked object. With showTipsOnClick set, the tips popup opens at
	/// this transform for itemType and itemId. Otherwise, if both a receiver and a method name are
	/// set, that method is called with this control as its argument, and RequireReceiver makes
	/// Unity log an error when no receiver handles it.
	/// </summary>
	public void OnClick(){
		if (showTipsOnClick) {
			MUtils.ShowItemPoptips(itemType, itemId, transform);
		}else {
			if (msgReceiver != null && !string.IsNullOrEmpty (functionName)) {
				msgReceiver.SendMessage (functionName, this, SendMessageOptions.RequireReceiver);
			}
		}
	}
}
