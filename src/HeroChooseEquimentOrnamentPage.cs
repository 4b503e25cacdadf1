/*
 * Shows the details of one ornament picked for a hero and sends dress or unsnatch requests for it.
 * SetData activates the page and stores the slot, the hero and the initial selection.
 * showOrnmentGridItemDetail then sets curSlectedOrnamentData, leaves one of three buttons visible
 * and fills the name, levels and description. It then calls SetStrengthPropertyAttData and
 * SetRefinePropertyAttData, which both read curSlectedOrnamentData and so need it set first. The
 * enhance and refine handlers open a separate panel with the selection, slot and hero. The send
 * handlers mark isEquipBtnClicked and record the hero id.
 */
using FengBao.StaticData;
using UnityEngine;

/// <summary>
/// 英雄穿装备面板：饰品
/// </summary>
public class HeroChooseEquimentOrnamentPage : MonoBehaviour
{
    public GameObject detailObj;
    public UIIconCtrl equipIcon;
    public UILabel lblName;
    public UILabel lblOrnamentEnhanceLev;
    public UILabel lblOrnamentStarLev;
    public UILabel lblDes;

    public UILabel lblStrengthLv;
    public UILabel lblStrengthProperty1;
    public UILabel lblStrengthAddValue1;
    public UILabel lblStrengthProperty2;
    public UILabel lblStrengthAddValue2;
    public UILabel lblStrengthProperty3;
    public UILabel lblStrengthAddValue3;

    public GameObject refineInfoObj;
    public UILabel lblornamentRefineLv;
    public UILabel lblRefineProperty1;
    public UILabel lblRefineValue1;
    public UILabel lblRefineProperty2;
    public UILabel lblRefineValue2;
    public UILabel lblRefineProperty3;
    public UILabel lblRefineValue3;

	public UIButton btnOrnamentXieXia;
	public UIButton btnOrnamentTiHUuan;
	public UIButton btnOrnamentZhuangBei;

	[HideInInspector]
	public HeroData heroData;
	[HideInInspector]
	public EmEquipPosition equipPosition;
	/// <summary>
	/// Ornament already worn in this slot, compared by bag key to choose the buttons and used by
	/// OnBtnXieXiaClicked. SetData does not touch it, so a value from an earlier opening stays
	/// until it is reassigned.
	/// </summary>
	[HideInInspector]
	public OrnamentDataInfo ornamentData;
    [HideInInspector]
    public OrnamentDataInfo curSlectedOrnamentData;
    [HideInInspector]
    public bool isEquipBtnClicked;

    public void CloseThisPanel()
	{
		gameObject.SetActive(false);
	}

    /// <summary>
    /// Only stores state; the display is filled in showOrnmentGridItemDetail.
    /// </summary>
    public void SetData(EmEquipPosition pos, OrnamentDataInfo data, HeroData herodata)
	{
		gameObject.SetActive(true);
        isEquipBtnClicked = false;
        curSlectedOrnamentData = null;
        equipPosition = pos;
        heroData = herodata;

        curSlectedOrnamentData = data;
	}

	/// <summary>
	/// Dereferences data immediately, so data must not be null. The same bag key as ornamentData
	/// shows btnOrnamentXieXia and a different key shows btnOrnamentTiHUuan. With no worn ornament,
	/// btnOrnamentZhuangBei is shown without the heroKey check the equipment page makes.
	/// </summary>
	public void showOrnmentGridItemDetail(OrnamentDataInfo data)
	{
        OrnamentDataInfo ornament = data;
        curSlectedOrnamentData = ornament;

        OrnamentsTemplateVO vo = ornament.ornamentsTempVO;
        OrnamentsInfo info = ornament.OrnamentBagInfo;

        btnOrnamentXieXia.gameObject.SetActive(false);
        btnOrnamentTiHUuan.gameObject.SetActive(false);
        btnOrnamentZhuangBei.gameObject.SetActive(false);

        if (ornamentData != null)
        {
            if (curSlectedOrnamentData.OrnamentBagInfo.key == ornamentData.OrnamentBagInfo.key)
            {
                btnOrnamentXieXia.gameObject.SetActive(true);
            }
            else
            {
                btnOrnamentTiHUuan.gameObject.SetActive(true);
            }
        }
        else
        {
            btnOrnamentZhuangBei.gameObject.SetActive(true);
        }

        if (vo != null)
        {
            equipIcon.SetOrnamentWithOutName(ornament);

            lblName.text = MUtils.GetHeroQualityColor(vo.grade) + StormLocalization.Get(vo.nameID) + "[-]";
            lblOrnamentEnhanceLev.text = string.Format("Lv.{0}", info.lv);
            // Both this label and lblornamentRefineLv show refinelv: one bare, one with the Lv.
            // prefix.
            lblOrnamentStarLev.text = info.refinelv.ToString();

            lblornamentRefineLv.text = string.Format("Lv.{0}", info.refinelv);

            if (lblDes != null)
            {
                lblDes.text = StormLocalization.Get(vo.ornamentsTypeID);
            }

            // Refine rows are visible only from grade 3 up, but SetRefinePropertyAttData still
            // fills their labels for lower grades.
            refineInfoObj.SetActive(vo.grade >= 3);

            SetStrengthPropertyAttData();
            SetRefinePropertyAttData();
        }
	}

    /// <summary>
    /// Fills up to three name and value pairs from the stats. When the template or bag info is
    /// missing, the labels stay at Lv.0 and blank.
    /// </summary>
    public void SetStrengthPropertyAttData()
    {
        lblStrengthLv.text = "Lv.0";
        lblStrengthProperty1.text = string.Empty;
        lblStrengthAddValue1.text = string.Empty;
        lblStrengthProperty2.text = string.Empty;
        lblStrengthAddValue2.text = string.Empty;
        lblStrengthProperty3.text = string.Empty;
        lblStrengthAddValue3.text = string.Empty;

        OrnamentsTemplateVO vo = curSlectedOrnamentData.ornamentsTempVO;
        OrnamentsInfo info = curSlectedOrnamentData.OrnamentBagInfo;

        if (vo != null && info != null)
        {
            lblStrengthLv.text = "Lv." + info.lv.ToString();
            // atts holds the per-level growth and values holds the base. Both are index-aligned
            // with attTypes: attack, hp, hit, crit, dodge, tenacity, block, storm.
            int[] atts = new int[]{vo.attackUp, 
                    vo.hpUp,
                    vo.hitUp,
                    vo.critUp,
                    vo.dodgeUp,
                    vo.tenacityup,
                    vo.blockup,
                    vo.stormup};

            int[] values = new int[] { vo.attack,
                    vo.hp,
                    vo.hit,
                    vo.crit,
                    vo.dodge,
                    vo.tenacity,
                    vo.block,
                    vo.storm
            };

            string[] attTypes = new string[] {"EquipRefineType1","EquipRefineType3",
                    "EquipRefineType7",
                    "EquipRefineType4",
                    "EquipRefineType6",
                    "EquipRefineType5",
                    "EquipRefineType8",
                    "EquipRefineType9"};
            // A stat is listed only when its growth is non-zero. It goes into the first pair whose
            // value label is still empty, and a fourth such stat is dropped. Indices 0 and 1 show
            // a whole number, base + growth × lv; for example, 50 + 10 × 3 = 80. Later indices are
            // hundredths of a percent; for example, 200 + 50 × 2 = 300 shows 3%.
            for (int i = 0; i < atts.Length; i++)
            {
                if (atts[i] != 0)
                {
                    if (lblStrengthAddValue1.text == string.Empty)
                    {
                        lblStrengthProperty1.text = StormLocalization.Get(attTypes[i]);
                        if (i > 1)
                        {
                            lblStrengthAddValue1.text =  ((values[i] + (atts[i] * info.lv)) / 100f) + "%";
                        }
                        else
                        {
                            lblStrengthAddValue1.text = "" + (values[i] + (atts[i] * info.lv));
                        }
                    }
                    else if (lblStrengthAddValue2.text == string.Empty)
                    {
                        lblStrengthProperty2.text = StormLocalization.Get(attTypes[i]);
                        if (i > 1)
                        {
                            lblStrengthAddValue2.text = ((values[i] + (atts[i] * info.lv)) / 100f) + "%";
                        }
                        else
                        {
                            lblStrengthAddValue2.text = "" + (values[i] + (atts[i] * info.lv));
                        }
                    }
                    else if (lblStrengthAddValue3.text == string.Empty)
                    {
                        lblStrengthProperty3.text = StormLocalization.Get(attTypes[i]);
                        if (i > 1)
                        {
                            lblStrengthAddValue3.text = ((values[i] + (atts[i] * info.lv)) / 100f) + "%";
                        }
                        else
                        {
                            lblStrengthAddValue3.text = "" + (values[i] + (atts[i] * info.lv));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Looks up the refine template for the ornament id at its refine level. When no template
    /// exists, all eight entries stay 0 and every refine label stays blank.
    /// </summary>
    public void SetRefinePropertyAttData()
    {
        lblRefineProperty1.text = string.Empty;
        lblRefineValue1.text = string.Empty;
        lblRefineProperty2.text = string.Empty;
        lblRefineValue2.text = string.Empty;
        lblRefineProperty3.text = string.Empty;
        lblRefineValue3.text = string.Empty;

        OrnamentsTemplateVO vo = curSlectedOrnamentData.ornamentsTempVO;
        OrnamentsInfo info = curSlectedOrnamentData.OrnamentBagInfo;

        OrnamentsRefineTemplateVO equipRefineAtttemplateVO = StaticDataCenter.GetOrnamentsRefineTemplateVO(vo.ornamentsID, info.refinelv);

        int[] attNumbers = new int[8];
        if (equipRefineAtttemplateVO != null)
        {
            attNumbers[0] = equipRefineAtttemplateVO.attackUp2;
            attNumbers[1] = equipRefineAtttemplateVO.hpUp2;
            attNumbers[2] = equipRefineAtttemplateVO.hitUp2;
            attNumbers[3] = equipRefineAtttemplateVO.critUp2;
            attNumbers[4] = equipRefineAtttemplateVO.dodgeUp2;
            attNumbers[5] = equipRefineAtttemplateVO.tenacityup2;
            attNumbers[6] = equipRefineAtttemplateVO.blockUp2;
            attNumbers[7] = equipRefineAtttemplateVO.stormUp2;
        }

        // Uses the same key order as the strength table, so index i names the same stat in both.
        string[] attType = new string[]{"EquipRefineType1","EquipRefineType3","EquipRefineType7","EquipRefineType4",
            "EquipRefineType6","EquipRefineType5","EquipRefineType8","EquipRefineType9"};
        // Each non-zero bonus fills the next free pair, up to three, as hundredths of a percent;
        // for example, 150 shows 1.5%.
        for (int i = 0; i < attNumbers.Length; i++)
        {
            if (attNumbers[i] != 0)
            {
                if (string.IsNullOrEmpty(lblRefineProperty1.text))
                {
                    lblRefineProperty1.text = StormLocalization.Get(attType[i]) + ":";
                    lblRefineValue1.text = (attNumbers[i] / 100f) + "%";
                }
                else if (string.IsNullOrEmpty(lblRefineProperty2.text))
                {
                    lblRefineProperty2.text = StormLocalization.Get(attType[i]) + ":";
                    lblRefineValue2.text = (attNumbers[i] / 100f) + "%";
                }
                else if (string.IsNullOrEmpty(lblRefineProperty3.text))
                {
                    lblRefineProperty3.text = StormLocalization.Get(attType[i]) + ":";
                    lblRefineValue3.text = (attNumbers[i] / 100f) + "%";
                }
            }
        }
    }

	/// <summary>
	/// Opens the ornament panel with 0 as the second argument, passing the panel name to return to,
	/// the slot, the selection and the hero.
	/// </summary>
	public void OnBtnOrnamentQiangHuaClicked()
	{
		if(curSlectedOrnamentData != null)
		{
            UIPanelManagerMainCity.GetInstance().OpenPanel("OrnamentStrengthAndRefiningPanel", new System.Object[] { curSlectedOrnamentData, 0, "HeroChooseEquimentPanel", equipPosition, curSlectedOrnamentData, heroData });
		}
	}

	/// <summary>
	/// Opens the same panel as OnBtnOrnamentQiangHuaClicked, with 1 as the second argument instead
	/// of 0.
	/// </summary>
	public void OnBtnOrnamentJingLianClicked()
	{
		if(curSlectedOrnamentData != null)
		{	
            UIPanelManagerMainCity.GetInstance().OpenPanel("OrnamentStrengthAndRefiningPanel", new System.Object[] { curSlectedOrnamentData, 1, "HeroChooseEquimentPanel", equipPosition, curSlectedOrnamentData, heroData });
		}
	}
			
	/// <summary>
	/// Sends the ornament dress request with the hero's server key and the selected bag key.
	/// OnBtnZhuangBeiClicked sends the same request.
	/// </summary>
	public void OnBtnTiHuanClicked()
	{
		if(curSlectedOrnamentData != null)
		{
            isEquipBtnClicked = true;
			OrnamentCGMessage.CG_Dress_Ornaments(heroData.heroServerData.key, curSlectedOrnamentData.OrnamentBagInfo.key);
            HeroDataCenter.equipmentChangedHeroId = (int)heroData.heroServerData.heroId;
		}
	}

	public void OnBtnZhuangBeiClicked()
	{
		if(curSlectedOrnamentData != null)
		{
            OrnamentCGMessage.CG_Dress_Ornaments(heroData.heroServerData.key, curSlectedOrnamentData.OrnamentBagInfo.key);
            isEquipBtnClicked = true;
            HeroDataCenter.equipmentChangedHeroId = (int)heroData.heroServerData.heroId;
		}
	}

	/// <summary>
	/// Unsnatches the worn ornamentData rather than the selection, so nothing is sent when no
	/// ornament is worn.
	/// </summary>
	public void OnBtnXieXiaClicked()
	{
		if(ornamentData != null)
		{
            OrnamentCGMessage.CG_Unsnatch_Ornaments(heroData.heroServerData.key, ornamentData.OrnamentBagInfo.key);
            isEquipBtnClicked = true;
            HeroDataCenter.equipmentChangedHeroId = (int)heroData.heroServerData.heroId;
		}
	}

	
	/// <summary>
	/// Only writes a log line and changes no state.
	/// </summary>
	public void OnReinforceBtnClicked()
	{
		Debug.Log("OnReinforceBtnClicked");
	}
	
	public void OnEquipBtnClicked()
	{
		Debug.Log("OnEquipBtnClicked");
	}
}
