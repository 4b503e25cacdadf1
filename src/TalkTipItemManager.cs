/*
 * Shows talk tips built from one prefab and pools them. OpenTips reuses a tip from the tipsDic
 * queue or instantiates a new one, and CloseTip hides a tip and queues it for reuse.
 * allShowTipsDic records every tip this manager instantiated, and DestroyAllTips works through
 * that record. Both queues are created lazily by whichever call needs them first, and Awake
 * publishes the singleton that GetInstance returns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TalkTipItemManager : MonoBehaviour
{
	public static TalkTipItemManager instance;
	public Queue<GameObject> allShowTipsDic;
	public Queue<GameObject> tipsDic;
	public GameObject talkTipsPrefab;
	public static TalkTipItemManager GetInstance()
	{
		return TalkTipItemManager.instance;
	}
	private void Awake()
	{
		TalkTipItemManager.instance = this;
	}
	public GameObject OpenTips(string des, Transform trs, Vector3 offset)
	{
		if (this.tipsDic == null)
		{
			this.tipsDic = new Queue<GameObject>();
		}
		if (this.allShowTipsDic == null)
		{
			this.allShowTipsDic = new Queue<GameObject>();
		}
		// This overload attaches the tip to trs with an offset. Pooled tips are used in the order
		// they were closed.
		if (this.tipsDic.Count > 0)
		{
			GameObject gameObject = this.tipsDic.Dequeue();
			if (gameObject != null)
			{
				gameObject.GetComponent<UITalkTipItem>().SetPosAndDes(des, trs, offset);
				gameObject.SetActive(true);
			}
			return gameObject;
		}
		return this.CreateTips(des, trs, offset);
	}
	public GameObject OpenTips(string des, Vector3 pos)
	{
		if (this.tipsDic == null)
		{
			this.tipsDic = new Queue<GameObject>();
		}
		if (this.allShowTipsDic == null)
		{
			this.allShowTipsDic = new Queue<GameObject>();
		}
		GameObject gameObject = null;
		// Skips pooled entries whose objects were destroyed, since Unity's null comparison is true
		// for them. A new tip is made only when no usable pooled tip remains.
		while (gameObject == null && this.tipsDic.Count > 0)
		{
			gameObject = this.tipsDic.Dequeue();
		}
		if (gameObject == null)
		{
			return this.CreateTips(des, pos);
		}
		gameObject.GetComponent<UITalkTipItem>().SetPosAndDes(des, pos);
		gameObject.SetActive(true);
		return gameObject;
	}
	public void CloseTip(GameObject obj)
	{
		this.RecycleIntoPool(obj);
	}
	private void RecycleIntoPool(GameObject obj)
	{
		// Nothing is pooled before this manager has created a tip.
		if (obj == null || this.allShowTipsDic == null || this.allShowTipsDic.Count == 0)
		{
			return;
		}
		if (this.tipsDic == null)
		{
			this.tipsDic = new Queue<GameObject>();
		}
		// trs is cleared so a hidden tip no longer refers to its target. The Contains check keeps
		// a tip that is closed twice from being queued twice.
		obj.GetComponent<UITalkTipItem>().trs = null;
		obj.SetActive(false);
		if (!this.tipsDic.Contains(obj))
		{
			this.tipsDic.Enqueue(obj);
		}
	}
	private GameObject CreateTips(string des, Transform trs_pos, Vector3 offset)
	{
		// The new tip is parented under this manager at unit scale and recorded in allShowTipsDic.
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.talkTipsPrefab);
		gameObject.transform.parent = base.transform;
		gameObject.transform.localScale = Vector3.one;
		gameObject.GetComponent<UITalkTipItem>().SetPosAndDes(des, trs_pos, offset);
		gameObject.SetActive(true);
		this.allShowTipsDic.Enqueue(gameObject);
		return gameObject;
	}
	private GameObject CreateTips(string des, Vector3 pos)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.talkTipsPrefab);
		gameObject.transform.parent = base.transform;
		gameObject.transform.localScale = Vector3.one;
		gameObject.GetComponent<UITalkTipItem>().SetPosAndDes(des, pos);
		gameObject.SetActive(true);
		this.allShowTipsDic.Enqueue(gameObject);
		return gameObject;
	}
	public void DestroyAllTips()
	{
		// Destroys tracked tips in creation order, then calls Resources.UnloadUnusedAssets to
		// release assets that are no longer referenced.
		if (this.allShowTipsDic != null && this.allShowTipsDic.Count > 0)
		{
			GameObject gameObject = this.allShowTipsDic.Dequeue();
			while (gameObject != null)
			{
				UnityEngine.Object.Destroy(gameObject);
				if (this.allShowTipsDic.Count > 0)
				{
					gameObject = this.allShowTipsDic.Dequeue();
				}
				else
				{
					gameObject = null;
				}
			}
			Resources.UnloadUnusedAssets();
		}
	}
}
