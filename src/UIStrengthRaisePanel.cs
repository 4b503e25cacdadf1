/*
 * Strength-recovery panel. On open it shows the button and picture only when a template exists for
 * the current day time and its ID is above the stored status; it then listens for server feedback.
 * The button sends a free request, and any non-empty feedback hides both and pops a prompt.
 */
using UnityEngine;

/// <summary>
/// 体力恢复界面
/// </summary>
public class UIStrengthRaisePanel : UIPanelCtrlBase
{
    public GameObject buttonGo;

    public GameObject strengthPicGo;

    public UIStrengthRaisePanel() { }

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);

        buttonGo.SetActive(false);
        strengthPicGo.SetActive(false);

        long curTimeJavaLong = StrengthRaiseDataCenter.GetCurDayTimeJavaLong();
        strengthResumeTemplateVO tmpl = StrengthRaiseDataCenter.GetCurStrengthResumeTmpl(curTimeJavaLong);
        // For example, status 1 with a current template ID of 2 shows them, and an ID of 1 keeps
        // them hidden.
        if (tmpl != null && tmpl.ID > StrengthRaiseDataCenter.status)
        {
            buttonGo.SetActive(true);
            strengthPicGo.SetActive(true);
        }

        DynamicDataCenter.RequestData(EmDataType.STRENGTH_RAISE_FEEDBACK, StrengthRaiseFeedBack);
	}

	protected override void _OnClose()
	{
		base._OnClose();

        DynamicDataCenter.RemoveCallBack(EmDataType.STRENGTH_RAISE_FEEDBACK, StrengthRaiseFeedBack);
	}

    private void StrengthRaiseFeedBack(params object[] paras)
    {
        if (paras.Length == 0)
        {
            return;
        }

        buttonGo.SetActive(false);
        strengthPicGo.SetActive(false);

        UIPopTipsManager.PopText(StormLocalization.Get("strengthRaisePrompt"));
    }

    public void OnEatClick()
    {
        // The request only asks the server; the panel changes once the feedback callback runs.
        PhysicalCGMessage.CG_Free_Add_Physical();
    }
}
