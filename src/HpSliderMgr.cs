/*
 * Places and reuses health bars for game objects. Each owner object maps to one HpSlider in a
 * static dictionary, and a show call either refreshes that bar or gets a new one. New hero and
 * enemy bars are taken from two recycle queues before any prefab is instantiated; end-point and
 * boss bars are always instantiated. Recycle detaches a bar from its owner and queues hero and
 * enemy bars for reuse. The dictionary and queues are static, so they outlive any one manager;
 * OnDestroy empties them and clears the singleton that Awake set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HpSliderMgr : MonoBehaviour
{
	public static HpSliderMgr instance;
	public GameObject enemySliderPrefab;
	public GameObject heroSliderPrefab;
	public GameObject endPointSliderPrefab;
	public GameObject bossSliderPrefab;
	/// <summary>
	/// Owner-to-bar map. CreateSliderObject adds entries with Add, so callers check ContainsKey
	/// first to avoid a duplicate-key exception.
	/// </summary>
	private static Dictionary<GameObject, HpSlider> sliderDict = new Dictionary<GameObject, HpSlider>();
	private static Queue<HpSlider> recycleHeroQueue = new Queue<HpSlider>();
	private static Queue<HpSlider> recycleEnemyQueue = new Queue<HpSlider>();
	private void Awake()
	{
		HpSliderMgr.instance = this;
	}
	private void OnDestroy()
	{
		this.ClearSliderObjects();
		HpSliderMgr.instance = null;
	}
	/// <summary>
	/// An owner's registered bar is reused, so type only matters on the first call for that owner.
	/// Fill is curHp/maxHp as float: for example, 250 of 1000 gives 0.25 and the text "250/1000".
	/// </summary>
	public void ShowHpSlider(GameObject ownerGo, long curHp, long maxHp, float p_yOffset, ESliderType type)
	{
		HpSlider hpSlider = null;
		if (HpSliderMgr.sliderDict.ContainsKey(ownerGo))
		{
			hpSlider = HpSliderMgr.sliderDict[ownerGo];
		}
		else
		{
			hpSlider = this.CreateSliderObject(ownerGo, type);
		}
		hpSlider.ShowSlider(ownerGo, (float)curHp / (float)maxHp, p_yOffset, string.Format("{0}/{1}", curHp, maxHp));
	}
	/// <summary>
	/// Same lookup as ShowHpSlider, but a new bar is always of the boss type and shows the given
	/// name instead of numbers.
	/// </summary>
	public void ShowBossHpSlider(GameObject ownerGo, long curHp, long maxHp, float p_yOffset, string name)
	{
		HpSlider hpSlider = null;
		if (HpSliderMgr.sliderDict.ContainsKey(ownerGo))
		{
			hpSlider = HpSliderMgr.sliderDict[ownerGo];
		}
		else
		{
			hpSlider = this.CreateSliderObject(ownerGo, ESliderType.SliderBossHp);
		}
		hpSlider.ShowSlider(ownerGo, (float)curHp / (float)maxHp, p_yOffset, name);
	}
	public void HideBattleHpSlider(GameObject p_parentObj)
	{
		if (HpSliderMgr.sliderDict.ContainsKey(p_parentObj))
		{
			HpSliderMgr.sliderDict[p_parentObj].HideSlider();
		}
	}
	/// <summary>
	/// Only hero and enemy bars are queued for reuse; bars of other types are just unregistered.
	/// </summary>
	public static void Recycle(HpSlider slider)
	{
		HpSliderMgr.sliderDict.Remove(slider.owner);
		if (slider.type == ESliderType.SliderHeroHp)
		{
			HpSliderMgr.recycleHeroQueue.Enqueue(slider);
		}
		else if (slider.type == ESliderType.SliderEnemyHp)
		{
			HpSliderMgr.recycleEnemyQueue.Enqueue(slider);
		}
	}
	private HpSlider CreateSliderObject(GameObject obj, ESliderType thisType)
	{
		HpSlider hpSlider = null;
		GameObject gameObject = null;
		switch (thisType)
		{
		case ESliderType.SliderEnemyHp:
			if (HpSliderMgr.recycleEnemyQueue.Count > 0)
			{
				hpSlider = HpSliderMgr.recycleEnemyQueue.Dequeue();
			}
			else
			{
				gameObject = UnityEngine.Object.Instantiate<GameObject>(this.enemySliderPrefab);
				hpSlider = gameObject.GetComponent<HpSlider>();
			}
			break;
		case ESliderType.SliderHeroHp:
			if (HpSliderMgr.recycleHeroQueue.Count > 0)
			{
				hpSlider = HpSliderMgr.recycleHeroQueue.Dequeue();
			}
			else
			{
				gameObject = UnityEngine.Object.Instantiate<GameObject>(this.heroSliderPrefab);
				hpSlider = gameObject.GetComponent<HpSlider>();
			}
			break;
		case ESliderType.SliderEndPointHp:
			gameObject = UnityEngine.Object.Instantiate<GameObject>(this.endPointSliderPrefab);
			hpSlider = gameObject.GetComponent<HpSlider>();
			break;
		case ESliderType.SliderBossHp:
			gameObject = UnityEngine.Object.Instantiate<GameObject>(this.bossSliderPrefab);
			hpSlider = gameObject.GetComponent<HpSlider>();
			break;
		}
		// A found slider is typed, registered under its owner and parented under this manager at
		// unit scale and zero local offset. If no slider was found, a log entry is written and
		// null is returned.
		if (hpSlider != null)
		{
			hpSlider.type = thisType;
			HpSliderMgr.sliderDict.Add(obj, hpSlider);
			hpSlider.transform.parent = base.transform;
			hpSlider.transform.localScale = Vector3.one;
			hpSlider.transform.localPosition = Vector3.zero;
		}
		else
		{
			TDDebug.LogUI("HpSliderPrefab Is Null");
		}
		return hpSlider;
	}
	/// <summary>
	/// Runs Destroy on every registered and queued slider, then empties each collection so none
	/// keeps a reference to a destroyed object.
	/// </summary>
	private void ClearSliderObjects()
	{
		foreach (HpSlider current in HpSliderMgr.sliderDict.Values)
		{
			UnityEngine.Object.Destroy(current);
		}
		HpSliderMgr.sliderDict.Clear();
		foreach (HpSlider current2 in HpSliderMgr.recycleHeroQueue)
		{
			UnityEngine.Object.Destroy(current2);
		}
		HpSliderMgr.recycleHeroQueue.Clear();
		foreach (HpSlider current3 in HpSliderMgr.recycleEnemyQueue)
		{
			UnityEngine.Object.Destroy(current3);
		}
		HpSliderMgr.recycleEnemyQueue.Clear();
	}
}
