/*
 * Button for one "ways to get stronger" suggestion, tied to a function ID set in the inspector.
 * GetAndSetOpenState enables or disables the button and its collider according to whether that
 * function is unlocked, and shows the unlock tip while it is locked. OnBtnGotoClicked turns the
 * function ID into a target panel name and starts the city scene with that panel queued.
 */
using UnityEngine;

public class FbEnhanceSuggestCtrl : MonoBehaviour
{
    const string GO_TO_HERORECRUIT = "RecruitUIpanel";
    const string GO_TO_TREASURE = "TreasureUIPanel";
    const string GO_TO_HEROLEVELUP = "HeroInfoPanel";
    const string GO_TO_EQUIPENHANCE = "EquipEnhanceAndRefiningPanel";

    const EmFunctionID FUNC_ID_HERORECRUIT = EmFunctionID.GodClub;
    const EmFunctionID FUNC_ID_TREASURE = EmFunctionID.LookForGod;
    const EmFunctionID FUNC_ID_HEROLEVELUP = EmFunctionID.Hero;
    const EmFunctionID FUNC_ID_EQUIPENHANCE = EmFunctionID.EquipmentStrengthen;

    public EmFunctionID functionType;
 
    public UIButton button;
    public UILabel lblOpenDes;
    public UILabel lblName;

    private string goToPanel;
    private BoxCollider boxc;

    #region button

    /// <summary>
    /// The button and collider are looked up lazily on the first call, so this works even when they
    /// are not assigned in the inspector. The returned value is the unlocked state, which also
    /// becomes the button's enabled state.
    /// </summary>
    public bool GetAndSetOpenState()
    {
        if (button == null)
        {
            button = GetComponent<UIButton>();
        }

        if (boxc == null)
        {
            boxc = GetComponent<BoxCollider>();
        }

        NewFunctionTemplateVO openTipsData = null;
        button.isEnabled = RoleDataCenter.IsFunctionOpened((int)functionType);
        // The collider follows the button, so a locked suggestion also stops taking clicks.
        boxc.enabled = button.isEnabled;

        if (button.isEnabled)
        {
            lblOpenDes.gameObject.SetActive(false);
            lblName.gameObject.SetActive(true);
        }
        else
        {
            // The tip text is looked up only for locked functions. If no template is found, the
            // label is shown with whatever text it already had.
            openTipsData = NewFunctionTemplateVODataCenter.GetTemplateVO((int)functionType, true);
            lblOpenDes.gameObject.SetActive(true);
            if (openTipsData != null)
                lblOpenDes.text = StormLocalization.Get(openTipsData.clickTips);
            lblName.gameObject.SetActive(true);
        }

        return button.isEnabled;
        
    }

    #endregion

    public void OnBtnGotoClicked()
    {
        // Only four function IDs map to a panel. Any other type leaves goToPanel with the value it
        // already held.
        switch (functionType)
        {
            case EmFunctionID.GodClub:
                goToPanel = GO_TO_HERORECRUIT;
                break;
            case EmFunctionID.LookForGod:
                goToPanel = GO_TO_TREASURE;
                break;
            case EmFunctionID.Hero:
                goToPanel = GO_TO_HEROLEVELUP;
                break;
            case EmFunctionID.EquipmentStrengthen:
                goToPanel = GO_TO_EQUIPENHANCE;
                break;
            default:
                break;
        }

        if (functionType == EmFunctionID.Hero)
        {
            // Only the hero panel is queued with the two extra arguments. The other panels use the
            // call's default form.
            Main.SetChangeScenePanel(goToPanel, 2, 0);
        }
        else
        {
            Main.SetChangeScenePanel(goToPanel);
        }
        Main.StartCityScene();
    }

}
