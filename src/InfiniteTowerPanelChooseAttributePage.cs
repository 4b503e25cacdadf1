/*
 * Lets the player spend stars on one of the offered attribute bonuses. SetData fills up to
 * itemCtrlArray.Length options from the list and makes every option free on the first challenge,
 * when the player has zero stars. A click checks the option's cost against the cached star count,
 * sends the choice and hides the page. Closing without choosing runs any prompts that
 * InfiniteTowerPanel deferred in ExpandInfoFunc.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfiniteTowerPanelChooseAttributePage : MonoBehaviour {

    //data is set at InfiniteTowerPanel
    public UILabel availableStars;
    public GameObject tip1;
    public UILabel tip2;
    public ChooseAttributeItemCtrl[] itemCtrlArray;
    private List<AddAtt> attList;

    public void SetData(List<AddAtt> _attList)
    {
        attList = _attList;

        //the first story
        GC_Climb_Info_Msg climbInfo = InfiniteTowerDataCenter.climbInfo;
        // Zero current stars counts as the first challenge: tip2 replaces the star count, and
        // every filled option costs 0.
        bool isTheFirstChallenge = climbInfo.currentstar == 0;

        //availableStars
        tip1.SetActive(!isTheFirstChallenge);
        tip2.gameObject.SetActive(isTheFirstChallenge);
        if (!isTheFirstChallenge)
        {
            availableStars.text = climbInfo.currentstar.ToString();    
        }

        //ChooseAttributeItemCtrl
        for (int i = 0; i < itemCtrlArray.Length && i < attList.Count; i++)
        {
            ChooseAttributeItemCtrl ctrl = itemCtrlArray[i];
            if (ctrl.msgReceiver == null)
            {
                // Assigned only when unset, so a receiver set in the prefab is kept.
                ctrl.msgReceiver = gameObject;
            }
            ctrl.SetData(attList[i]);
            // index links the item back to attList in OnAttributeClicked. Items beyond
            // attList.Count keep their previous data and index.
            ctrl.index = i;

            if (isTheFirstChallenge)
            {
                ctrl.needStars = 0;
            }
        }
    }

    public void OnCloseBtnClicked()
    {
        this.gameObject.SetActive(false);
		// Runs the mysterious floor and treasure prompts that
		// InfiniteTowerPanel.OnExpandInfoReceived deferred while a choice was pending.
		if (InfiniteTowerDataCenter.ExpandInfoFunc != null)
		{
			InfiniteTowerDataCenter.ExpandInfoFunc();
		}
    }
    
    public void OnAttributeClicked(ChooseAttributeItemCtrl ctrl)
    {
        if (attList.Count > ctrl.index)
        {
            //消星与否的检测（其实应该后端已经受理，再来逻辑消耗，但cii当时应该得不出去消耗后的star数值，客户端计算可在储存星没显示就显示，各自计算到标签更新时刷新不匹配的现象）
            if (ctrl.needStars <= InfiniteTowerDataCenter.climbInfo.currentstar)
            {
                //老二进制协议写法：整数约定0值点false，其他都true
                ClimbCGMessage.CG_Select_Att(attList[ctrl.index].attid, true);
                // For example, needStars 3 with currentstar 3 sends the choice. With currentstar
                // 2, the insufficient tip appears and the page stays open. Hiding the page here
                // does not run ExpandInfoFunc.
                this.gameObject.SetActive(false);
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Id_General_InsufficientItem"));
            }
          
        }
        else
        {
            Debug.LogError("no attribute data");
        }
    }
}
