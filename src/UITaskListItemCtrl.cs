/*
 * Renders one task-list grid row from a UITaskInfoData that pairs template data with server state.
 * SetInfo stores that data, then fills the type mark, texts, progress, new mark, rewards,
 * condition label and buttons from it. Start binds the go and commit buttons to GoTrace and
 * Commit, which act on the data from the last SetInfo call.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITaskListItemCtrl : UISuperGridItemCtrl
{
	public UILabel taskTypeLabel;
	public UILabel taskNameLabel;
	public UILabel taskProgressLabel;
	public UILabel taskConditionLabel;
	public UILabel taskTipsLabel;

	public UIButton goBtn;
	public UIButton goBtn_B;
	public UIButton commitBtn;

	public GameObject newMark;
	public GameObject newMarkEffect;
	public AwardGridCtrl awardGrid;

	private UITaskInfoData taskData;

	public GameObject taskType_mainMark;
	public GameObject taskType_VIP;
	public GameObject taskType_Branch;

	// Use this for initialization
	void Start()
	{
		// Handlers are named by string, so renaming Commit or GoTrace needs these strings changed
		// too; goBtn_B gets no handler here.
		this.commitBtn.AddHandleFunction(this.gameObject, "Commit");
		this.goBtn.AddHandleFunction(this.gameObject, "GoTrace");
	}

	/// <summary>
	/// One mark shows for TRUNK, VIP or BRANCH; RECHARGE or any other type hides all three.
	/// </summary>
	private void ShowTaskType(ETaskTypeDefine taskType)
	{
		taskType_mainMark.SetActive(taskType == ETaskTypeDefine.TRUNK);
		taskType_VIP.SetActive(taskType == ETaskTypeDefine.VIP);
		taskType_Branch.SetActive(taskType == ETaskTypeDefine.BRANCH);
	}

	override public void SetInfo(UISuperGridItemInfo data)
	{		
		// The cast expects the grid item to carry UITaskInfoData; any other type throws
		// InvalidCastException.
		taskData = (UITaskInfoData)data.mDataBase;
		ShowTaskType((ETaskTypeDefine)taskData.templetaData.type);
		this.taskNameLabel.text = (string.IsNullOrEmpty(taskData.templetaData.depictID) ? string.Empty : StormLocalization.Get(taskData.templetaData.depictID));
		this.taskTipsLabel.text = (string.IsNullOrEmpty(taskData.templetaData.tipsID) ? string.Empty : StormLocalization.Get(taskData.templetaData.tipsID));
		int curCount = taskData.serverData.count;
		int needCount = taskData.templetaData.value2;
		// For condition 19, progress shows 1/1 while the count is below the target and 0/1
		// otherwise; e.g. count 2 with value2 5 gives 1/1, and count 5 gives 0/1.
		if (taskData.templetaData.conditions == 19)
		{
			curCount = (curCount < needCount ? 1 : 0);
			needCount = 1;
		}
		// NGUI colour tag: green once the target is met, red while curCount is below needCount;
		// e.g. 3 of 5 gives [ff0000]3/5.
		string str = "[00ff00]";
		if(curCount < needCount)
		{
			str = "[ff0000]";
		}
		this.taskProgressLabel.text = str  + curCount + "/" + needCount;
		bool newMarkState = (taskData.serverData.taskNewState == 1);
		this.newMark.SetActive(newMarkState);
		this.newMarkEffect.SetActive(newMarkState);

		List<RewardData> ingredientsList = TaskLogic.GetTaskAwardList(taskData.templetaData);
		ShowConditionLabel();
		this.CreateItemCtrl(ingredientsList);
		this.ShowBtn();

	}

	private void ShowConditionLabel()
	{
		if (taskData != null)
		{
			ETaskState state = (ETaskState)taskData.serverData.taskState;
			if (state == ETaskState.CannotReceive)
			{
				this.taskConditionLabel.gameObject.SetActive(true);
				this.taskConditionLabel.text = string.Format(StormLocalization.Get("Id_TASK_CONDITION_LEVEL"), taskData.templetaData.level);
			}
			else
			{
				this.taskConditionLabel.gameObject.SetActive(false);

			}
		}
	}


	private void ShowBtn()
	{
		// FINISH and any unlisted state change nothing, so the buttons keep whatever an earlier
		// SetInfo left on them.
		ETaskState state = (ETaskState)taskData.serverData.taskState;
		switch(state)
		{
		case ETaskState.CannotReceive:
			this.goBtn_B.gameObject.SetActive(true);
			this.goBtn.gameObject.SetActive(false);
			this.commitBtn.gameObject.SetActive(false);
			
			this.goBtn.isEnabled = false;
			this.goBtn_B.isEnabled = false;
			break;
		case ETaskState.RECEIVE:
			this.goBtn_B.gameObject.SetActive(false);
			this.goBtn.gameObject.SetActive(true);
			this.commitBtn.gameObject.SetActive(false);
			
			this.goBtn.isEnabled = true;
			
			break;
		case ETaskState.CANFINISH:
			this.goBtn_B.gameObject.SetActive(false);
			this.goBtn.gameObject.SetActive(false);
			this.commitBtn.gameObject.SetActive(true);
			
			break;
		case ETaskState.FINISH:		
			break;
		}
	}

	
	void GoTrace()
	{
		TaskLogic.GetInstance().GoTrace(taskData);

		// The guide event gets guideID minus 8000; e.g. 8005 sends 5.
		if(taskData.templetaData.guideID > 0)
		{
			BeginnersGuideLogic.ProcessEvent(EmGuideEvent.NewFunctionOpened,taskData.templetaData.guideID - 8000);
		}
	}	
	
	void Commit()
	{
		// State 3 is ETaskState.CANFINISH; in any other state the click sends nothing.
		if (taskData.serverData.taskState == 3)
		{
			TaskCGMessage.CG_Task_CommitTask(taskData.serverData.taskId, true);
        }

	}

	public void CreateItemCtrl(List<RewardData> itemList)
	{
        this.awardGrid.ShowAwards(itemList);
	}
}
