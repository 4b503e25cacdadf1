/*
 * Drives one function-entry button in a button group. It decides whether its feature is available,
 * flies to a new position when the group rearranges, and runs its handler when clicked. IsEnabled
 * checks unlock state or activity state for each function id. FlyTo starts a short glide timed in
 * real time, which FixedUpdate advances, or Update when time is paused. OnClick runs clickHandle
 * only if the function is unlocked, using club unlocks in club scenes and role unlocks elsewhere,
 * and otherwise pops a tip.
 */
using UnityEngine;
using CyvaRel.ResourceManager;
using Games.LogicObj;
using Games.Asset;

public class FunctionBtnCtrl : MonoBehaviour
{
    public const float flyDuration = 0.5f;

    public int functionID = 0;
    public EmFunctionBtnName btnName;
    public bool isAlwaysShow = false;

    /// <summary>
    /// 该功能是否开启
    /// </summary>
    public bool isFunctionEnabled = false;

    /// <summary>
    /// 该按钮是否已经显示
    /// </summary>
    public bool isShowed = false;

    public FunctionBtnGroupCtrl group;

    public EventDelegate clickHandle;

    public Vector3 flyTarget;
    public float flyStartTime;
    public bool flying = false;
    private bool visibleAtEnd = false;

    void Start()
    {
        if (group == null)
        {
            // The search starts at the parent, so a group component on this object itself is not
            // picked up.
            group = transform.parent.GetComponentInParent<FunctionBtnGroupCtrl>();
        }

        if (gameObject.GetComponent<UIButton>() != null)
        {
            Debug.LogError(gameObject.name + " has UIButton");
        }
    }

    void FixedUpdate()
    {
        if (flying)
        {
            Fly();
        }
    }

    void Update()
    {
        // Fixed updates stop while Time.timeScale is zero, so the flight advances here instead.
        if (flying && Time.timeScale == 0f)
        {
            Fly();
        }
    }

    public bool IsEnabled()
    {
        bool isEnabled = false;
        switch ((EmFunctionID)functionID)
        {
            // First recharge stays available while unlocked and until the charge status reaches 2.
            // From then on the plain Recharge entry is enabled instead, so the two entries swap.
            case EmFunctionID.FisrtRecharge:
                if (RoleDataCenter.IsFunctionOpened(functionID))
                {
                    isEnabled = !(ChargeDataCenter.GetFirstChargeStatus() == 2);
                }
                else
                {
                    isEnabled = false;
                }
                break;
            case EmFunctionID.Recharge:
                isEnabled = (ChargeDataCenter.GetFirstChargeStatus() == 2);
                break;
            case EmFunctionID.OperationActivity:
                isEnabled = OperationActivityDataCenter.IsOperationVisiable();
                break;
            case EmFunctionID.Betting:
                isEnabled = !BettingLogic.IsAcivityEnd() && (OperationActivityDataCenter.IsActivityOpen(ActivityType.GOD_GAMBLING) && RoleDataCenter.IsFunctionOpened(functionID));
                break;
            case EmFunctionID.LimitRecuritHero:
                isEnabled = OperationActivityDataCenter.IsActivityOpen(ActivityType.LIMIT_RECRUIT);
                break;
            case EmFunctionID.Roulette:
                isEnabled = OperationActivityDataCenter.IsActivityOpen(ActivityType.ROULETTE_ACTIVITY);
                break;
            case EmFunctionID.Exchange:
                isEnabled = OperationActivityDataCenter.IsActivityOpen(ActivityType.EXCHANGE_ACTIVITY);
                break;
            // Ids without a special case depend only on the role's unlock state.
            default:
                isEnabled = RoleDataCenter.IsFunctionOpened(functionID);
                break;
        }
        return isEnabled;
    }

    public void FlyTo(Vector3 position, bool bvisible)
    {
        // Real time is used so that the glide's timing does not change with Time.timeScale.
        flyStartTime = Time.realtimeSinceStartup;
        flyTarget = position;
        flying = true;
        visibleAtEnd = bvisible;
    }

    private void Fly()
    {
        float TimeInterval = Time.realtimeSinceStartup - flyStartTime;
        // Each step moves from the current position, not the start, by a fraction that grows with
        // elapsed time. At 0.15 s the fraction is 0.3, so the button covers 30% of the remaining
        // distance in that step.
        transform.localPosition = Vector3.Lerp(transform.localPosition, flyTarget, TimeInterval/flyDuration);
        // The flight ends after 0.3 s, which is before the interpolation fraction reaches 1. At
        // that point the button is shown or hidden as FlyTo asked.
        if (TimeInterval > 0.3f)
        {
            gameObject.SetActive(visibleAtEnd);
            flying = false;
        }
    }

    void OnClick()
    {
        // Club scenes check club unlocks and club tip templates. All other scenes use role unlocks
        // and new-function templates.
        if (group.functionInScene == EmFuncionInScene.CLUB)
        {
            if (ClubDataCenter.IsClubFunctionOpened(functionID))
            {
                clickHandle.Execute();
            }
            else
            {
                ClubFunctionTemplateVO tmpl = ClubFunctionTemplateVODataCenter.GetTemplateVO(functionID, true);
                if (tmpl != null)
                {
                    UIPopTipsManager.PopText(StormLocalization.Get(tmpl.clickTips), true, "ffffff");
                }
                // The locked-in-club case returns before the sound plays. Every other path,
                // including the locked non-club case, reaches it.
                return;
            }
        }
        else
        {
            if (RoleDataCenter.IsFunctionOpened(functionID))
            {
                clickHandle.Execute();
            }
            else
            {
                NewFunctionTemplateVO newFunctionTmpl = NewFunctionTemplateVODataCenter.GetTemplateVO(functionID, true);
                if (newFunctionTmpl != null)
                {
                    UIPopTipsManager.PopText(StormLocalization.Get(newFunctionTmpl.clickTips), true, "ffffff");
                }
                else
                {
                    UIPopTipsManager.PopText("function is not open", true, "ffffff");
                }
            }
        }

        AudioMgr.PlaySound(200001);
    }
}
