/*
 * Test component that draws three recharge buttons with immediate-mode GUI; each opens the
 * blocking input panel and sends one charge template, looked up by id, to
 * RechargeManager.SDKRecharge. Start turns off portrait autorotation on every platform except the
 * macOS editor.
 */
using UnityEngine;

public class AsUnity : MonoBehaviour
{


    void Start()
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;
        } 
    }
    void OnGUI()
    {

        // GUI.Button returns true only in the OnGUI pass that handles the click, so each click
        // starts one recharge.
        if (GUI.Button(getRectByNo(6), "(1元)id = 9"))
        {
            ForceInputPanel.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_Charge"), true);
            ChargeTemplateVO vo = ChargeTemplateVODataCenter.GetTemplateVO(9);
            RechargeManager.GetInstance().SDKRecharge(vo);
        }

        if (GUI.Button(getRectByNo(7), "(2元)id = 8"))
        {
            ForceInputPanel.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_Charge"), true);
            ChargeTemplateVO vo = ChargeTemplateVODataCenter.GetTemplateVO(8);
            RechargeManager.GetInstance().SDKRecharge(vo);
        }
        if (GUI.Button(getRectByNo(8), "(4元)id = 7"))
        {
            ForceInputPanel.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_Charge"), true);
            ChargeTemplateVO vo = ChargeTemplateVODataCenter.GetTemplateVO(7);
            RechargeManager.GetInstance().SDKRecharge(vo);
        }
    }
    Rect getRectByNo(int no)
    {
        // Places three buttons per row, 180 pixels apart, with rows 70 pixels apart starting at y
        // 300. Example: no 6, 7 and 8 give no%3 of 0, 1 and 2, so x is width/2-290, width/2-110
        // and width/2+70, all at y = 70*2+300 = 440.
        return new Rect(Screen.width / 2 - (2 - no % 3) * 180 + 70, 70 * (no / 3) + 300, 160, 60);
    }

}
