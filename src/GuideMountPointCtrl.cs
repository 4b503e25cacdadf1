/*
 * Marks a place the guide can point at and registers it with BeginnersGuideLogic under id.
 * Registration waits until the second Update after enabling or OnFastShow, then raises
 * MountPointAppear; disabling or OnFastHide unregisters it. With updatePointerPos set, the point
 * follows bindOjbect every frame and drags the guide pointer with it. SetSceneGuide places the
 * point over a battle path point or tower mark by mapping a world position through the battle
 * camera and then the UI camera.
 */
using UnityEngine;

public class GuideMountPointCtrl : MonoBehaviour {
    public int id;
    public GameObject bindOjbect;
    public bool bindUIBackground;
    public bool updatePointerPos;

    [HideInInspector]
    public Transform guidePointerCtrl;

    [HideInInspector]
    public EmGuideBindType guideBindType;
    /// <summary>
    /// Counts the Updates left before registration; set to 2 when enabled.
    /// </summary>
    private int delayedOnEnable;
    private bool isRegistered;

    #region unity
    private void Update() {
        if (delayedOnEnable > 0) {
            delayedOnEnable -= 1;

            if (delayedOnEnable <= 0) {
                
                // The UI background replaces bindOjbect unless the bind type is towerMark, whose
                // object SetSceneGuide has already set.
                if (bindUIBackground && guideBindType != EmGuideBindType.towerMark) {
                    bindOjbect = UIScreenBackgroundMessage.backgroundGo;
                }

                BeginnersGuideLogic.RegisterMountPoint(id, this);
                isRegistered = true;
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.MountPointAppear, id);
            }
        }

        if (updatePointerPos) {
            if (bindOjbect != null && transform.position != bindOjbect.transform.position) {
                transform.position = bindOjbect.transform.position;
            }

            if (guidePointerCtrl != null && guidePointerCtrl.position != transform.position) {
                guidePointerCtrl.position = transform.position;
            }
        }
    }

    private void OnEnable() {
        delayedOnEnable = 2;
    }

    private void OnDisable() {
        if (isRegistered) {
            BeginnersGuideLogic.UnregisterMountPoint(id);
            isRegistered = false;
        }
    }
    #endregion

    #region public method
    public void OnFastShow() {
        // A point that is already registered is not registered again.
        if (!isRegistered) {
            delayedOnEnable = 2;
        }
    }

    public void OnFastHide() {
        OnDisable();
    }

    public void SetSceneGuide(int finishArgument2) {
        // The argument packs type*10000+arg, e.g. 20305 gives type 2 and argument 305.
        int intBindType = finishArgument2 / 10000;
        int bindArg = finishArgument2 - intBindType * 10000;

        SetSceneGuide((EmGuideBindType)intBindType, bindArg);
    }

    public void SetSceneGuide(EmGuideBindType bindType, int bindArg) {
        guideBindType = bindType;

        // Other bind types only record guideBindType and leave the position unchanged.
        if (bindType == EmGuideBindType.pathPoint || bindType == EmGuideBindType.towerMark) {
            Vector3 worldPoint;
            if (bindType == EmGuideBindType.pathPoint) {
                // For path points the argument packs path*100+index, e.g. 305 gives path 3, point
                // 5.
                int pathDataID = bindArg / 100;
                int pointIndex = bindArg - pathDataID * 100;
                PathMark pathMark = PathfindingCenter.GetEnemyPathData(pathDataID);
                worldPoint = pathMark.pathPointList[pointIndex];
            } else {
                TowerMark towerMark = null;
                // In this mode bindArg is not used: the first tower with a non-negative towerID
                // and no hero is chosen; if there is none, the first DPS-recommended tower is
                // chosen.
                if (BeginnersGuideLogic.isFirstPurpleHeroGuideEnable) {
                    TowerMark firstDPSTowerMark = null;
                    foreach (TowerCtrl tower in LevelManagerBattle.towerCtrlList) {
                        if (tower.towerID < 0) {
                            continue;
                        }

                        if (tower.myHero == null) {
                            towerMark = tower.mark;
                            break;
                        }

                        if (firstDPSTowerMark == null && tower.mark.recommendHeroType == EmRecommendHeroType.DPS) {
                            firstDPSTowerMark = tower.mark;
                        }
                    }

                    if (towerMark == null) {
                        towerMark = firstDPSTowerMark;
                    }
                } else {
                    foreach (TowerMark tower in LevelManagerBattle.instance.towerMarkList) {
                        if (tower.id == bindArg) {
                            towerMark = tower;
                            break;
                        }
                    }
                }

                worldPoint = towerMark.transform.position;
                bindOjbect = towerMark.gameObject;
            }

            Camera uiCam = UIPanelManagerMainCity.GetInstance().GetUICamera();
            Camera battleCam = Camera.main;
            // The battle camera's screen position is turned back into world space by the UI camera
            // with its depth zeroed, so the point sits over the target on screen.
            Vector3 screenPoint = battleCam.WorldToScreenPoint(worldPoint);
            screenPoint.z = 0;
            Vector3 moveToPos = uiCam.ScreenToWorldPoint(screenPoint);
            transform.position = moveToPos;
        }
    }
    #endregion
}
