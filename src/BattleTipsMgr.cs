/*
 * Pools and places floating battle numbers. Each Show method picks a name, colour and size by PvP
 * or PvE mode and calls ShowFontTip. ShowFontTip takes a pooled tip, shows it and chains it behind
 * an overlapping earlier tip. Taken tips move to the end of the pool list, so the newest are last.
 * Awake sets the static instance and the tip spacing mode. Reborn-time tips are shown without
 * chaining.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleTipsMgr : MonoBehaviour {
	public const float PVP_NORMAL_SIZE = 1.5f;
	public const float PVP_CRIT_SIZE = 1.5f;
	public const float PVE_NORMAL_SIZE = 0.6f;
	public const float PVE_CRIT_SIZE = 0.6f;

	public static BattleTipsMgr instance;
	
	public static Color colorWhite = new Color(1f,1f,1f,1f);
	public static Color colorRed = new Color(1f,0.165f,0.165f,1f);
	public static Color colorYellow = new Color(1f,0.827f,0.137f,1f);
	public static Color colorGreen = new Color(0.4f,1f,0.165f,1f);

	public GameObject tipPrefab;

	public UIFont fontN;
	public UIFont fontWhite;
	public Font fontSystem;
	
	private int tipIndex;
	
	private List<BattleTip> tipList = new List<BattleTip>();

	void Awake () 
	{
		instance = this;
		BattleTip.Init();
	}

	void OnDestroy () 
	{
		ClearNumTipObjects();
		instance = null;
	}
	
	/// <summary>
	/// Reuses the passed object if there is one, otherwise takes one from the pool. Grave tips do
	/// not move, and canPush false keeps other tips from chaining onto them.
	/// </summary>
	public GameObject ShowRebornTime(Vector3 p_pos, int rebornTime, GameObject tipGo)
	{
		if (tipGo == null) tipGo = GetNumTipObject().gameObject;
		
		BattleTip go = tipGo.GetComponent<BattleTip>();

		tipGo.name = "grave " + rebornTime;
		go.ShowTips(p_pos, battleTipsType.Grave, rebornTime.ToString(), fontN, colorWhite);
		go.canPush = false;
		
		return tipGo;
	}

	public void HideRebornTime(GameObject tipGo)
	{
		tipGo.SetActive(false);
	}

	public void ShowDamage(Vector3 p_pos, long damageNum)
	{		
		if (Main.IsInPvpBattle())
			ShowFontTip(p_pos, battleTipsType.Damage, "Damage+", damageNum, colorRed, PVP_NORMAL_SIZE);
		else
		{
			// In PvE, showDamageType 0 hides plain damage entirely. Crit and parry still show,
			// with their number zeroed.
			if (BattleTip.showDamageType == 0) 
				return;

			ShowFontTip(p_pos, battleTipsType.Damage, "Damage+", damageNum, colorWhite, PVE_NORMAL_SIZE);
		}
	}
	
	public void ShowDamageSkill(Vector3 p_pos, long damageNum)
	{		
		if (Main.IsInPvpBattle())
			ShowFontTip(p_pos, battleTipsType.Damage, "Skill+", damageNum, colorRed, PVP_NORMAL_SIZE);
		else
		{
			if (BattleTip.showDamageType == 0) 
				return;
				
			ShowFontTip(p_pos, battleTipsType.Damage, "Skill+", damageNum, colorYellow, PVE_NORMAL_SIZE);
        }

    }
	
	public void ShowCure(Vector3 p_pos, long damageNum)
	{		
		if (Main.IsInPvpBattle())
			ShowFontTip(p_pos, battleTipsType.Cure, "Cure+", damageNum, colorGreen, PVP_NORMAL_SIZE);
		else
			ShowFontTip(p_pos, battleTipsType.Cure, "Cure+", damageNum, colorGreen, PVE_NORMAL_SIZE);
	}

	public void ShowDodge(Vector3 p_pos)
	{		
		if (Main.IsInPvpBattle())
			ShowFontTip(p_pos, battleTipsType.Dodge, "Dodge+", 0, colorWhite, PVP_NORMAL_SIZE);
		else
			ShowFontTip(p_pos, battleTipsType.Dodge, "Dodge+", 0, colorWhite, PVE_NORMAL_SIZE);
	}

	public void ShowCrit(Vector3 p_pos, long damageNum)
	{		
		if (Main.IsInPvpBattle())
			ShowFontTip(p_pos, battleTipsType.Crit, "Crit+", damageNum, colorYellow, PVP_NORMAL_SIZE);
		else
		{
			// Zeroing only changes the object name; with showDamageType 0 the tip text is the
			// glyph alone.
			if (BattleTip.showDamageType == 0) damageNum = 0;
			ShowFontTip(p_pos, battleTipsType.Crit, "Crit+", damageNum, colorYellow, PVE_NORMAL_SIZE);
		}
	}
	
	public void ShowCritSkill(Vector3 p_pos, long damageNum = 0)
	{
		if (Main.IsInPvpBattle())
			ShowFontTip(p_pos, battleTipsType.Crit, "Crit+", damageNum, colorYellow, PVP_NORMAL_SIZE);
		else
			ShowFontTip(p_pos, battleTipsType.Crit, "Crit+", damageNum, colorYellow, PVE_NORMAL_SIZE);
	}

	public void ShowParry(Vector3 p_pos, long damageNum)
	{		
		if (Main.IsInPvpBattle())
			ShowFontTip(p_pos, battleTipsType.Block, "Parry+", damageNum, colorWhite, PVP_NORMAL_SIZE);
		else
		{
			if (BattleTip.showDamageType == 0) damageNum = 0;
			ShowFontTip(p_pos, battleTipsType.Block, "Parry+", damageNum, colorWhite, PVE_NORMAL_SIZE);
        }
        
    }

	public void ShowParrySkill(Vector3 p_pos, long damageNum, bool isPVP = false)
	{
		if (Main.IsInPvpBattle())
			ShowFontTip(p_pos, battleTipsType.Block, "Parry+", damageNum, colorWhite, PVP_NORMAL_SIZE);
		else
		{
			if (BattleTip.showDamageType == 0) damageNum = 0;
			ShowFontTip(p_pos, battleTipsType.Block, "Parry+", damageNum, colorWhite, PVE_NORMAL_SIZE);
        }

    }

	private void ShowFontTip(Vector3 p_pos, battleTipsType type, string name, long damageNum, Color color, float size)
	{
		BattleTip go = GetNumTipObject();
		
		// The name keeps the signed value. The shown number is made non-negative first, so a
		// damage of -300 displays as -300, not --300.
		go.name = name + damageNum;

		if (damageNum < 0)
			damageNum = -damageNum;
		
		go.ShowTips(p_pos, type, damageNum.ToString(), fontWhite, color, size);
		
		// Set after ShowTips, so later tips can chain onto this one.
		go.canPush = true;
		
		ArrangeTipsPosition(go);
	}
	
	public void PrintErrorTips(BattleTip tip)
	{
		string str = "PushTipError: ";
		
        // Walks the active tips from newest to oldest, marking the given tip with a star before
        // its prev-index-next entry.
        for (int i = tipList.Count - 1; i >= 0; i--)
		{
			if (tipList[i].gameObject.activeSelf)
			{
				if (tip == tipList[i]) str += "*";
				
				str = tipList[i].PushErrorString(str);
			}
		}

		Debug.LogError(str);
	}
	
	public void ArrangeTipsPosition(BattleTip newTip)
	{
        // Starts at Count-2 because ShowFontTip's new tip is last in the list. The newest active
        // tip it overlaps becomes the anchor, and SetTipPrev then moves on to that chain's tail.
        for (int i = tipList.Count - 2; i >= 0; i--)
		{
			if (tipList[i].gameObject.activeSelf && tipList[i].InPushRange(newTip))
			{
				newTip.SetTipPrev(tipList[i]);
				return;
			}
		}
	}

	public void HideNumTipObjects()
	{
		// FlowEnd hides each tip and unlinks its chain; the objects stay in the pool.
		for (int i = 0; i < tipList.Count; ++i)
		{
			tipList[i].FlowEnd();
		}
	}
	
	public BattleTip GetNumTipObject()
	{
		// The first inactive tip is moved to the end of the list, so the list order follows the
		// order tips were taken.
		for (int i = 0; i < tipList.Count; ++i)
        {
			if (!tipList[i].gameObject.activeSelf)
			{
				BattleTip go = tipList[i];
				tipList.RemoveAt(i);
				tipList.Add(go);
				return go;
			}
		}
		
		return CreateNumTipObject();
	}

	public BattleTip CreateNumTipObject()
	{
		GameObject go;
		BattleTip tip;
		
		// Without a prefab, a bare object gets a BattleTip component and this manager's layer.
		if (tipPrefab == null)
		{
			go = new GameObject();
			tip = go.AddComponent<BattleTip>();
			go.layer = gameObject.layer;
		}
		else
		{
			go = (GameObject)Instantiate(tipPrefab);
			tip = go.GetComponent<BattleTip>();
		}

		// Indexes start at 1, so 0 in PushErrorString means no neighbour.
		tipIndex++;
		tip.tipIndex = tipIndex;

		go.transform.parent = transform;
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = Vector3.zero;
		
		tipList.Add(tip);
		
		return tip;
	}
	
	public void ClearNumTipObjects()
	{
		// Only empties the list; the child objects are not destroyed here.
		tipList.Clear();
		Resources.UnloadUnusedAssets();
	}
}
