/*
 * Controls one tower slot on the battle map: its marker visuals, the hero placed on it, selection,
 * and the hero's guard point. Awake reads the id from TowerMark, and InitTower then shows a
 * hidden, locked or normal marker; the normal marker's two materials are tinted by hero grade.
 * SendHero and RemoveHero switch between hero and no-hero effects. SelectTower draws the guard
 * circle and flag when a hero is present, and the static selectedTower holds the one selected
 * tower across all instances. Guard positions are stored in PlayerPrefs per level and tower.
 */
using UnityEngine;


public class TowerCtrl : MonoBehaviour
{
    /// <summary>
    /// Tint per grade for the additive child material, indexed 0 to 5 by ShowTowerGrade.
    /// </summary>
    public static Color[] TOWER_COLOR_A = new Color[] { 
                                                        new Color(0.29411766f,0.29411766f,0.29411766f,0.16862746f),
                                                        new Color(0.011764706f,0.49411765f,0.07450981f,0.17254902f),
                                                        new Color(0.023529412f,0.09411765f,0.8235294f,0.32156864f),
                                                        new Color(0.5294118f,0.07450981f,0.6039216f,0.21568628f),
                                                        new Color(1f,0.31764707f,            0f,0.25490198f),
                                                        new Color(0.45490196f,           0f,           0f,0.18431373f)
                                                       };

    /// <summary>
    /// Tint per grade for the alpha-blend root material, indexed like TOWER_COLOR_A.
    /// </summary>
    public static Color[] TOWER_COLOR_B = new Color[] 
                                                    { 
                                                        new Color(0.39607844f,0.39607844f,0.39607844f,0.24313726f),
                                                        new Color(0.011764706f,0.31764707f,0.011764706f,0.05490196f),
                                                        new Color(0.047058824f,0.44705883f,0.78039217f,0.101960786f),
                                                        new Color(0.34117648f,0.16078432f,0.39215687f,0.11764706f),
                                                        new Color(0.29411766f,0.1254902f,0.08627451f,0.19607843f),
                                                        new Color(0.4627451f,0.18431373f,0.18431373f,0.14509805f)
                                                    };

    /// <summary>
    /// Seconds the flag stays visible after a guard position is set, used by PlayHeroFlagDelay.
    /// </summary>
    public static int HeroFlagShowTime = 2;


    public int towerID = 0;
    public TowerMark mark = null;

    /// <summary>
    /// Handle of the no-hero selection effect; normalEffect holds the idle no-hero effect.
    /// </summary>
    EffectData data = null;
    EffectData normalEffect = null;
    /// <summary>
    /// Shared by all towers; set on selection, and cleared on deselect or when any tower is
    /// destroyed.
    /// </summary>
    public static TowerCtrl selectedTower = null;
    /// <summary>
    /// Id returned by DrawCircle; 0 means no circle is drawn, which ResourceLoaded relies on.
    /// </summary>
    int drawCircleId = 0;
    GameObject towerShow = null;

    Material matAdditive = null;
    Material matAlphaBlend = null;
    public HeroAI myHero = null;
    public int unlockLevel = 0;
    /// <summary>
    /// Set while the marker is locked or hidden; stops both no-hero effects from starting.
    /// </summary>
    public bool isLockOrHide = false;
    EffectData heroFlagEffect = null;

    /// <summary>
    /// Requires a TowerMark on the same object; the object is renamed to the tower id plus its hero
    /// state.
    /// </summary>
    void Awake()
    {
        mark = this.GetComponent<TowerMark>();
        towerID = mark.id;
        this.name = towerID + " No Hero";
        InitTower();
    }

    /// <summary>
    /// A negative id hides the marker. Otherwise, a positive unlock level from StaticDataCenter
    /// shows the lock marker, and zero or less shows the normal one.
    /// </summary>
    public void InitTower()
    {
        if(towerID < 0)
        {
            HideTowerMark();
        }
        else
        {
            unlockLevel = StaticDataCenter.IsTowerLocked(towerID);
            if(unlockLevel > 0)
            {
                ShowLockTowerMark();
            }
            else
            {
                ShowTowerMark();
            }
        }
    }

    //添加锁定
    public void ShowLockTowerMark()
    {
        isLockOrHide = true;
        if(towerShow == null)
        {
            GameObject prefab = (GameObject)Resources.Load("TowerLockState");
            towerShow = (GameObject)Instantiate(prefab);
        }
        towerShow.transform.parent = this.gameObject.transform;
        towerShow.transform.localPosition = Vector3.zero;
        towerShow.layer = this.gameObject.layer;
        towerShow.SetActive(true);
        // The BoxCollider stays disabled while locked; ShowTowerMark enables it again.
        this.GetComponent<BoxCollider>().enabled = false;
    }

    public void ShowTowerMark()
    {
        isLockOrHide = false;
        // matAlphaBlend is null when towerShow came from the lock prefab, so that object is
        // destroyed and replaced by the normal prefab. The normal prefab's root and first child
        // supply the two tinted materials; reading .material gives this tower its own material
        // instances.
        if(towerShow == null || matAlphaBlend == null)
        {
            if(towerShow != null)
                Destroy(towerShow);
            GameObject prefab = (GameObject)Resources.Load("TowerNormalState");
            towerShow = (GameObject)Instantiate(prefab);
            matAlphaBlend = towerShow.GetComponent<MeshRenderer>().material;
            matAdditive = towerShow.transform.GetChild(0).GetComponent<MeshRenderer>().material;
        }
        towerShow.transform.parent = this.gameObject.transform;
        towerShow.transform.localPosition = Vector3.zero;
        towerShow.layer = this.gameObject.layer;
        towerShow.SetActive(true);
        this.GetComponent<BoxCollider>().enabled = true;
        ShowTowerGrade();
    }
    
    public void ShowTowerGrade()
    {
        int grade = 0;
        if(myHero != null)
        {
            grade = myHero.heroTemp.grade;
        }

        // Grade is shifted to a 0-based index and clamped to 0-5: no hero or grade 1 gives 0,
        // grade 4 gives 3, and grade 9 gives 5.
        grade -= 1;
        if(grade < 0)
            grade = 0;
        else if(grade > 5)
            grade = 5;

        matAlphaBlend.SetColor("_TintColor",TOWER_COLOR_B[grade]);
        matAdditive.SetColor("_TintColor",TOWER_COLOR_A[grade]);
    }

    public void HideTowerMark()
    {
        isLockOrHide = true;
        if(towerShow != null)
        {
            towerShow.SetActive(false);
        }
        this.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Assigns the hero, loads the guard point into the hero's guardPosition, retints the marker
    /// and stops both no-hero effects. The circle is redrawn only if this tower is currently
    /// selected.
    /// </summary>
    public void SendHero(HeroAI heroAI)
    {
        if(heroAI == null)
        {
            return;
        }
        myHero = heroAI;
        this.name = towerID + " " + heroAI.resName;
        GetGuardPosition(ref myHero.guardPosition);
        ShowTowerGrade();
        StopNoHeroSelectEffect();
        StopNoHeroEffect();

        //if gauard circle been draw
        if(selectedTower == this)
        {
            DrawThisCircle();
        }
    }

    public void RemoveHero()
    {
        myHero = null;
        this.name = towerID + " No Hero";

        //if guard circle been draw
        if(selectedTower == this)
        {
            HideThisCirCle();
        }
        ShowTowerGrade();
        // Towers with a negative id get no no-hero effects.
        if(towerID >= 0)
        {
            PlayNoHeroSelectEffect();
            PlayNoHeroEffect();
        }
    }

    //show gauard circle of hero
    public void SelectTower(bool sel)
    {
        // Selecting sets the shared selectedTower and, in formation mode, opens the selection UI.
        // With a hero it draws the range circle; without one, the no-hero selection effect shows
        // only in formation mode.
        if(sel)
        {
            selectedTower = this;
            if(LevelManagerBattle.IsFormation())
            {
                LevelManagerBattle.instance.OpenSelectTower(this.transform.position,this);
            }
            if(myHero != null)
            {
                DrawThisCircle();
                myHero.FaceToCamera();
            }
            else if(LevelManagerBattle.IsFormation())
            {
                PlayNoHeroSelectEffect();
            }
        }
        else
        {
            //强制置为空，防止DeSelect有延迟置空
            if(selectedTower == this)
            {
                selectedTower = null;
            }
            if(LevelManagerBattle.IsFormation())
            {
                LevelManagerBattle.instance.HideSelectTower(this);
            }
            if(myHero != null)
            {
                HideThisCirCle();
            }
            else
            {
                StopNoHeroSelectEffect();
            }
        }
    }

    void PlayNoHeroSelectEffect()
    {
        if(isLockOrHide)
            return;
        data = EffectController.PlayEffectRelease(70062,this.transform.position);
    }

    public void StopNoHeroSelectEffect()
    {
        if(data != null)
        {
            data.Stop();
            data = null;
        }
    }

    public void PlayNoHeroEffect()
    {
        if(isLockOrHide)
            return;

        // Starts only once; the handle is kept until StopNoHeroEffect clears it.
        if(normalEffect == null)
        {
            normalEffect = EffectController.PlayEffectRelease(70061,this.transform.position);
        }
    }

    public void StopNoHeroEffect()
    {
        if(normalEffect != null)
        {
            normalEffect.Stop();
            normalEffect = null;
        }
    }

    /// <summary>
    /// Melee heroes show a circle of their mobile value and others a circle of their attack range,
    /// both centred on the tower.
    /// </summary>
    void DrawThisCircle()
    {
        if(myHero != null)
        {
            if(myHero.isMelee)
                drawCircleId = DrawCircle.DrawTowerCircle(this.transform,myHero.actorInfo.mobile,this.transform.position);
            else
                drawCircleId = DrawCircle.DrawTowerCircle(this.transform,myHero.actorInfo.range,this.transform.position);

            PlayHeroFlag();
        }
    }

    void HideThisCirCle()
    {
        DrawCircle.HideTowerCircle(drawCircleId);
        drawCircleId = 0;
        CloseHeroFlag();
    }

    public void OnMouseClickEvent()
    {
        SelectTower(true);
    }
    
    public void OnClickOtherTower()
    {
        SelectTower(false);
    }

    /// <summary>
    /// Only melee heroes have a movable guard position.
    /// </summary>
    public bool CanSetAssemblePos()
    {
        return (myHero != null && myHero.isMelee);
    }
    // Set gauard position
    public bool OnSetAssemblePos(Vector3 position)
    {
        // Deselects first, flattens the point to y 0, and saves it only if the hero accepts it,
        // then shows the flag for HeroFlagShowTime seconds. myHero must be non-null here, which
        // CanSetAssemblePos checks.
        SelectTower(false);
        position.y = 0;
        if(myHero.SetAssemblePos(position,false))
        {
            SaveAssemblePos(position);
            PlayHeroFlagDelay();
            return true;
        }
        return false;
    }
    //==================data & tool

    public void SaveAssemblePos(Vector3 position)
    {
        // Keys combine the level and tower ids, e.g. GuardX-3-5 for tower 5 in level 3.
        PlayerPrefs.SetFloat("GuardX-" + Main.levelID + "-" + towerID,position.x);
        PlayerPrefs.SetFloat("GuardZ-" + Main.levelID + "-" + towerID,position.z);
    }
    public void LoadAssemblePos(ref Vector3 position)
    {
        // PlayerPrefs.GetFloat returns 0 for a missing key, so an unsaved position reads as the
        // origin.
        position.x = PlayerPrefs.GetFloat("GuardX-" + Main.levelID + "-" + towerID);
        position.z = PlayerPrefs.GetFloat("GuardZ-" + Main.levelID + "-" + towerID);
        position.y = 0;
    }
    public void GetGuardPosition(ref Vector3 position)
    {
        if(mark == null)
        {
            position = this.transform.position;
            return;
        }
        LoadAssemblePos(ref position);
        // An x,z of 0,0 is treated as unsaved and replaced by the TowerMark's point, so a guard
        // point at exactly x 0, z 0 is never restored.
        if(position.x == 0 && position.z == 0)
        {
            position = mark.point.position;
        }
    }

    public void ResourceLoaded()
    {
        // Redraws only if a circle had been drawn before.
        if(drawCircleId != 0)
        {
            DrawThisCircle();
        }
    }

    void PlayHeroFlag()
    {
        if(myHero == null)
        {
            return;
        }

        // Closes any existing flag first so that only one flag effect exists.
        CloseHeroFlag();

        Vector3 pos = myHero.guardPosition;
        // Only melee heroes get a flag at the guard point.
        if(myHero.isMelee)
        {
            heroFlagEffect = EffectController.PlayEffectRelease(70063,pos);
        }
    }

    void PlayHeroFlagDelay()
    {
        // Does nothing while a flag is already shown, so the timed close is not scheduled twice.
        if(heroFlagEffect == null)
        {
            PlayHeroFlag();
            Invoke("CloseHeroFlag",HeroFlagShowTime);
        }
    }

    void CloseHeroFlag()
    {
        if(heroFlagEffect != null)
        {
            // Cancels a pending timed close so that a flag opened later is not closed early by the
            // old Invoke.
            CancelInvoke("CloseHeroFlag");
            heroFlagEffect.Stop();
            heroFlagEffect = null;
        }
    }

    void OnDestroy()
    {
        heroFlagEffect = null;
        normalEffect = null;
        // Clears the static selection no matter which tower was selected.
        selectedTower = null;
    }
}
