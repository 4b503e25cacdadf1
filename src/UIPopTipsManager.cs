/*
 * Plays floating text tips one at a time, and can also show a single backed tip in place. PopText
 * queues floating tips in a static queue. Update starts one tip and then blocks further starts
 * until CheckNext sets the gate again. Tip objects are kept in a static linked list, and the
 * oldest one is reused when it is inactive. Non-floating tips go straight to popTipsCtrl through
 * the instance set in Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// 飘字提示管理器
/// </summary>
public class UIPopTipsManager : MonoBehaviour 
{
	public const float FLOW_START_Y = 0;	//飘字开始y坐标
	public const float FLOW_START_Z = -500;	//飘字开始z坐标

	public PopTipsCtrl popTipsCtrl;	//带背景提示
	public GameObject flyTipsPrefab;	//飘字提示

	/// <summary>
	/// Local position used for every non-floating backed tip.
	/// </summary>
	Vector3 POP_POSITION = new Vector3(0,-100,-500);	//带背景提示显示位置

	private static UIPopTipsManager instance;
	//飘字链表
	private static LinkedList<FlyTipsCtrl> flowList = new LinkedList<FlyTipsCtrl>();
	//飘字数据链表
	private static Queue<FlowTextData> dataList = new Queue<FlowTextData>();

	private static float popZ = 0;
	/// <summary>
	/// Gate for starting the next floating tip: it is cleared after each start and set again only
	/// by CheckNext.
	/// </summary>
	private static bool bCanFly = true;

	void Awake()
	{
		instance = this;
	}

	void OnDisable()
	{
		// Disabling drops queued tips and forgets existing tip objects. Later tips then
		// instantiate new objects.
		flowList.Clear();
		dataList.Clear();
	}

	void OnDestroy()
	{
		instance = null;
	}

	void Update()
	{
		//播放飘字
		while (bCanFly && dataList.Count > 0)
		{
			StarFly(dataList.Dequeue());
			bCanFly = false;
		}
	}

	/// <summary>
	/// 执行飘字
	/// </summary>
	/// <param name="data">数据</param>
	void StarFly(FlowTextData data)
	{
		string text = data.text;
		string color = data.color;
		FlyTipsCtrl ft = null;
		float moveParentY = 0;
		// Each tip is placed 5 units further along negative z than the last. The first tip sits at
		// -500 - 5 = -505 and the next at -510, so newer tips draw in front. The offset resets
		// after passing 2000.
		popZ += 5f;
		if (flowList.Count > 0)
		{
			ft = flowList.Last.Value;
			if(ft.isActived)
			{
			}
		
			// Only the oldest tip object is a reuse candidate. If it is still active, a new object
			// is instantiated. Either way, the tip used is appended as the newest entry.
			ft = flowList.First.Value;
			if (ft.isActived)
			{
				ft = null;
			}
			else
			{
				flowList.RemoveFirst();
			}
		}

		if (ft == null)
		{
			GameObject go = (GameObject)Instantiate(flyTipsPrefab);
			go.transform.parent = this.transform;
			go.transform.localScale = Vector3.one;
			ft = go.GetComponent<FlyTipsCtrl>();
		}

		if (ft != null)
		{
			flowList.AddLast(ft);
			ft.Init(text, color, new Vector3(0, moveParentY, FLOW_START_Z - popZ));
		}

		if (popZ > 2000)
		{
			popZ = 0;
		}
	}

	/// <summary>
	/// 执行下一个飘字
	/// </summary>
	public static void CheckNext()
	{
		bCanFly = true;
	}

	/// <summary>
	/// 全部完成
	/// </summary>
	public static void OneEnd()
	{
		// The depth offset restarts only when no floating tips are waiting.
		if(dataList.Count == 0)
		{
			popZ = 0;
		}
	}

	/// <summary>
	/// 飘出文字
	/// </summary>
	/// <param name="notice">内容</param>
	/// <param name="bfly">是否漂浮</param>
	public static void PopText(string notice, bool bfly = true, string color = "ffffff")
	{
		if (string.IsNullOrEmpty(notice))
		{
			return;
		}

		FlowTextData ftd = new FlowTextData(notice, color);
		if (bfly)
		{
			dataList.Enqueue(ftd);
		}
		else
		{
			// Non-floating tips need a live instance and an assigned popTipsCtrl. They skip the
			// queue and replace whatever that control shows.
			instance.popTipsCtrl.Init(notice, color, instance.POP_POSITION);
		}
	}
}
