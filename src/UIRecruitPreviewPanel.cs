/*
 * Previews the heroes a recruit type can yield. On open, two int arguments choose low or high mode
 * and which rank markers are visible. The tabs are then laid out for that mode. The hero list is
 * rebuilt from preview templates of the chosen type and sorted by grade into four buckets, and a
 * starting tab is selected. OnTabSelected fills the grid from one bucket. Clicking a hero opens
 * the attribute panel for it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRecruitPreviewPanel : UIPanelCtrlBase
{
    public UISuperGrid heroItemGrid;
    public GameObject heroItemPerfab;
    public GameObject greenRankGo;
    public GameObject highPurplrRankGo;

    public UITabCtrl tabCtrl;

    /// <summary>
    /// Set once in Awake: tab 0's starting position, and the vertical gap between tab 0 and tab 1.
    /// </summary>
    Vector3 tabOriginalPostion;
    float tabOriginalDistance;

    private List<HeroData> heroDataList;
    private List<HeroData> greenHeroDataList;
    private List<HeroData> blueHeroDataList;
    private List<HeroData> purpleHeroDataList;
    private List<HeroData> goldPurpleHeroDataList;

    private RecruitPreviewType type;

    private void Awake()
    {
        heroDataList = new List<HeroData>();
        greenHeroDataList = new List<HeroData>();
        blueHeroDataList = new List<HeroData>();
        purpleHeroDataList = new List<HeroData>();
        goldPurpleHeroDataList = new List<HeroData>();

        // The tab controller needs at least two cells here to measure the spacing.
        tabOriginalPostion = tabCtrl.cellList[0].transform.localPosition;
        tabOriginalDistance = tabCtrl.cellList[0].transform.localPosition.y - tabCtrl.cellList[1].transform.localPosition.y;
    }

    void Start()
    {
            
    }

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();

        // When the argument count is not exactly two, type and both rank markers keep the state
        // they had before.
        if(obj.Length == 2)
        {
            int isLevel = (int)obj[0];
            int isHigh = (int)obj[1];

            // 0为隐藏，大于0显示
            if (isLevel > 0)
            {
                greenRankGo.SetActive(true);
                type = RecruitPreviewType.LowType;
            }
            else
            {
                greenRankGo.SetActive(false);
                type = RecruitPreviewType.HighType;
            }

            if (isHigh > 0)
            {
                highPurplrRankGo.SetActive(true);
            }
            else
            {
                highPurplrRankGo.SetActive(false);
            }
        }

        RepositionTabPosition();

        this.RefreshHeroData();
    }

    protected override void _OnClose()
    {
        base._OnClose();

    }

    void RepositionTabPosition()
    {
        for (int i = 0; i < tabCtrl.cellList.Count; i++)
        {
            if (type == RecruitPreviewType.LowType)
            {
                // In low mode each tab sits (i-1) gaps below the original spot, and in high mode
                // it sits i gaps below. With a y of 0 and a gap of 50, low mode puts tabs 0, 1 and
                // 2 at 50, 0 and -50, and high mode puts them at 0, -50 and -100.
                tabCtrl.cellList[i].transform.localPosition = new Vector3(tabOriginalPostion.x, tabOriginalPostion.y - tabOriginalDistance * (i - 1), tabOriginalPostion.z);
            } else
            {
                tabCtrl.cellList[i].transform.localPosition = new Vector3(tabOriginalPostion.x, tabOriginalPostion.y - tabOriginalDistance * i, tabOriginalPostion.z);
            }
        }
    }

    /// <summary>
    /// A template that is not found is logged, and that preview entry is skipped.
    /// </summary>
    void GetHeroData()
    {
        // Builds a new HeroData for each preview entry whose recruitType equals (int)type. The
        // template check runs before the type filter, so missing heroes of the other type are
        // logged too.
        heroDataList.Clear();
        foreach (RecruityPreviewTemplateVO recruitPreview in RecruityPreviewTemplateVODataCenter.instance.array)
        {
            HeroTemplateVO heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(recruitPreview.heroId);
            if (heroTmpl == null)
            {
                Debug.LogError("heroTmpl is null heroId : " + recruitPreview.heroId);
                continue;
            }

            if (recruitPreview.recruitType == (int)type )
            {
                HeroData hData = new HeroData();
                hData.heroTmpl = heroTmpl;
                heroDataList.Add(hData);
            }
        }
    }

    void RefreshHeroData()
    {
        this.GetHeroData();

        // The buckets are cleared on every refresh so reopening the panel doesn't duplicate
        // entries.
        greenHeroDataList.Clear();
        blueHeroDataList.Clear();
        purpleHeroDataList.Clear();
        goldPurpleHeroDataList.Clear();

        foreach (HeroData hData in heroDataList)
        {
            // Grade 4 and above with reincarnation 1 goes to gold purple, and other grade 4 and
            // above goes to purple. Grade 3 goes to blue, and grade 2 and below goes to green, so
            // each grade lands in exactly one bucket.
            if (hData.heroTmpl.grade >= 4)
            {
                if (hData.heroTmpl.reincarnation == 1)
                {
                    goldPurpleHeroDataList.Add(hData);
                }
                else
                {
                    purpleHeroDataList.Add(hData);
                }
            } else if (hData.heroTmpl.grade == 3)
            {
                blueHeroDataList.Add(hData);
            } else if (hData.heroTmpl.grade <= 2)
            {
                greenHeroDataList.Add(hData);
            }
        }

        
        // 如果显示低级的，选择紫色tab，显示高级的，就选择金色tab
        if (type == RecruitPreviewType.LowType)
        {
            tabCtrl.SelectTab(1);
        } else
        {
            tabCtrl.SelectTab(0);
        }
    }

    
    public void OnTabSelected(int selectedId)
    {
        TDDebug.LogUI("OnTabSelected " + selectedId);

        // Tab ids map to buckets: 0 is gold purple, 1 is purple, 2 is blue and 3 is green. Any
        // other id leaves the grid as it was.
        switch (selectedId)
        {
            case 3:                
                this.RefreshHeroSuperGrid(this.greenHeroDataList);
                break;
            case 2:
                this.RefreshHeroSuperGrid(this.blueHeroDataList);
                break;
            case 1:
                this.RefreshHeroSuperGrid(this.purpleHeroDataList);
                break;
            case 0:
                this.RefreshHeroSuperGrid(this.goldPurpleHeroDataList);
                break;
            default:
                break;
        }
    }

    public void RefreshHeroSuperGrid(List<HeroData> heroList)
    {
        // Clearing happens before the empty check, so an empty bucket shows an empty grid rather
        // than the previous tab's heroes.
        heroItemGrid.ClearObjList();

        if (heroList == null || heroList.Count == 0)
        {
            return;
        }

        heroItemGrid.SetInfoList(heroList, heroItemPerfab, false);
        // The private OnHeroItemClick below is reached through this name string, so renaming it
        // means changing this string too.
        heroItemGrid.SetCallBackFunction(this.gameObject, "OnHeroItemClick", true); 
    }

    private void OnHeroItemClick(UIRecruitResultItem itemCtrl)
    {
        // Opens the attribute panel with 1 and the clicked item's hero template id.
        UIPanelManagerGlobal.GetInstance().OpenPanel("HeroAttributePanel", 1, itemCtrl.heroData.heroTmpl.heroID);
    }
    
}
