/*
 * Hosts the club dungeon map screen. On open it instantiates the level map and level mark prefabs
 * from Resources under this panel, and the three currency buttons open a tip panel just below
 * their backgrounds. The static instance is set in Awake and cleared in ClearLogicRef. On close
 * only the mark is closed and dropped, so the next open loads a fresh mark while the existing map
 * is reused.
 */
using UnityEngine;

public class UIClubFbPanel : UIPanelCtrlBase
{
    public FbLevelMap fbLevelMap;
    public FbLevelMark fbLevelMark;

    public GameObject goldBg;
    public GameObject diamondBg;
    public GameObject contributeBg;
    public UILabel lblContribute;

    public static UIClubFbPanel instance;

    void Awake()
    {
        instance = this;
    }

    public override void ClearLogicRef()
    {
        base.ClearLogicRef();
        instance = null;
    }

    protected override void _OnOpen(params object[] obj)
    {
        GetFbLevelMark();
        if (ClubBattleDataCenter.openLevel > 0)
        {
            SetBattleFieldInfo();
        }
    }

    protected override void _OnClose()
    {
        if (fbLevelMark != null)
        {
            fbLevelMark.Close();
            fbLevelMark = null;
        }
    }

    /// <summary>
    /// 加载关卡地图和关卡标志
    /// </summary>
    private void GetFbLevelMark()
    {
        // Each prefab is loaded only while its reference is empty.
        if (fbLevelMap == null)
        {
            GameObject fbLevelMapGO = LoadLevelResource("PanelPrefab/Club/ClubFbLevelMap");
            if (fbLevelMapGO != null)
            {
                fbLevelMapGO.SetActive(true);
                fbLevelMap = fbLevelMapGO.GetComponent<FbLevelMap>();
            }
        }

        if (fbLevelMark == null)
        {
            GameObject fbLevelMarkGO = LoadLevelResource("PanelPrefab/Club/ClubFbLevelMark");
            if (fbLevelMarkGO != null)
            {
                fbLevelMarkGO.SetActive(true);
                fbLevelMark = fbLevelMarkGO.GetComponent<FbLevelMark>();
            }
        }
    }

    private GameObject LoadLevelResource(string path)
    {
        // Returns null when the prefab is missing or cannot be instantiated. The copy is placed
        // under this panel at its origin, with unit scale and no rotation, replacing the prefab's
        // saved transform values.
        GameObject resource = Resources.Load(path) as GameObject;
        if (resource != null)
        {
            GameObject go = Instantiate(resource) as GameObject; 
            if (go != null)
            {
                go.transform.parent = this.transform;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                return go;
            }
        }
        return null;
    }

    public void SetBattleFieldInfo(params object[] paras)
    {
        if (ClubBattleDataCenter.openLevel > 0) return;

        fbLevelMark.Open(true, false);
    }

    public void OnHelpClick()
    {
    }

    public void OnGoldBtnClick()
    {
        // The tip is anchored 0.140625 world units below the background's position; the diamond
        // and contribute buttons do the same.
        Vector3 position = new Vector3(goldBg.transform.position.x, goldBg.transform.position.y - 0.140625f, goldBg.transform.position.z) ;
        UIPanelManagerGlobal.GetInstance().OpenPanel("UICommonTipsPanel",new object[]{StormLocalization.Get("GoldTips"),position});        
    }

    public void OnDiamondBtnClick()
    {
        Vector3 position = new Vector3(diamondBg.transform.position.x, diamondBg.transform.position.y - 0.140625f, diamondBg.transform.position.z); 
        UIPanelManagerGlobal.GetInstance().OpenPanel("UICommonTipsPanel",new object[]{StormLocalization.Get("DiamondTips"),position});
    }

    public void OnContributeBtnClick()
    {
        Vector3 position = new Vector3(contributeBg.transform.position.x, contributeBg.transform.position.y - 0.140625f, contributeBg.transform.position.z);
        UIPanelManagerGlobal.GetInstance().OpenPanel("UICommonTipsPanel", new object[] { StormLocalization.Get("StrengthTips"), position });        
    }

    public void OnClickBack()
    {
        // Closes this panel first, then switches to the club scene.
        CloseClick();
        Main.StartClubScene();
    }
}
