/*
 * Edits the player's arena formation. Opening loads the saved formation into two parallel arrays
 * indexed by position: orgUpHeroArray holds the saved baseline and tempUpHeroArray the working
 * copy. Clicks, auto-select and remove-all change only the working copy, then redraw both the slot
 * list and the grid of heroes not yet placed. Every slot redraw recomputes beChanged by comparing
 * the two arrays, and SaveFormation sends the compacted formation to the server only when they
 * differ. The static hasDidSave flag links a save to the later server confirmation, so the success
 * tip is shown once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ArenaLineUpPanel : UIPanelCtrlBase
{
    public enum EmUpHeroAlignment
    {
        OneByEight,
        TwoByFour
    }

    /// <summary>
    /// Set by SaveFormation and cleared by OnFormationDataReceived, so the success tip appears only
    /// for a save made here.
    /// </summary>
    public static bool hasDidSave = false; //是否做了保存操作

    #region 变量区域
    public static ArenaLineUpPanel instance = null;

    public UILabel totalCount;              //队伍中已上/可上人数

    public UISuperGrid heroListGrid;        //所有可选英雄的 superGrid
    public GameObject heroItemObj;          //grid上子item的obj

    public List<ArenaUpHeroItemCtrl> arenaUpHeroItemList;   //当前上阵英雄列表
    public HeroPortraitCtrl draggedPortrait;                    //当前上下移动拖拽的英雄头像
    public MoveToTargetAnimation portraitMoveAnimation;          //上下阵英雄动画
    
    public EmUpHeroAlignment upHeroAlignment = EmUpHeroAlignment.OneByEight;        //上阵英雄排列方式


    public UIParticleEffect portraitMovingEffect;          //上阵移动特效
    public UIParticleEffect portraitMoveEndEffect;         //上阵移动结束特效

    /// <summary>
    /// Index 0 is never filled; positions 1 to 8 hold hero keys, with 0 meaning an empty slot, so
    /// slot item list index k-1 maps to entry k.
    /// </summary>
    [HideInInspector]
    public long[] tempUpHeroArray = new long[9]; //临时上阵英雄阵容,需要-1才是其index

    protected long[] orgUpHeroArray = new long[9];
    /// <summary>
    /// Slots allowed at the player's level, read from the level's exp template; it stays 0 if that
    /// template is missing, which leaves no usable slots.
    /// </summary>
    protected int maxHeroCount = 0;
    protected bool beChanged = false;
    protected int upHeroCount = 0; //已上阵英雄数量

    #endregion
    protected List<HeroData> sortedHeroList = new List<HeroData>(20);


    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        PlayerExpTemplateVO playerExp = StaticDataCenter.GetPlayerExpTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.lv);
        if (playerExp != null)
            maxHeroCount = playerExp.pvpPlayer;
        
        for (int i = 0; i < arenaUpHeroItemList.Count; i++)
        {
            // Position numbers start at 1 to match the arrays; slots above maxHeroCount get true
            // as their second argument.
            arenaUpHeroItemList[i].Init(i + 1, i + 1 > maxHeroCount, draggedPortrait, this);
        }

        for (int i = 0; i < orgUpHeroArray.Length; i++)
        {
            orgUpHeroArray[i] = tempUpHeroArray[i] = 0;
        }


        List<ArenaEmbattleInfo> eInfo = ArenaDataCenter.GetMyFormation();
        foreach (var v in eInfo)
        {
            // Entries outside positions 1 to 8 are logged and skipped.
            if (v.index <= 0 || v.index >= orgUpHeroArray.Length)
            {
                Debug.LogError("Invalide positon: " + v.index);
                continue;
            }
            orgUpHeroArray[v.index] = tempUpHeroArray[v.index] = v.heroKey;
        }
        sortedHeroList.Clear();
        // Sorted once per open; RefreshHeroList filters this list and auto-select takes its first
        // entries, so both follow this order.
        sortedHeroList.AddRange(HeroDataCenter.GetHeroData());
        sortedHeroList.Sort(HeroDataCenter.SortHeroByPower);

        RefreshUpHeroList();
        RefreshHeroList();
    }

    protected override void _OnClose()
    {
        instance = null; //推出时，需要将单例置空
    }

    /// <summary>
    /// 刷新英雄列表
    /// </summary>
    public virtual void RefreshHeroList()
    {
        if (heroListGrid)
        {
            List<HeroData> notUpHeroList = new List<HeroData>(sortedHeroList.Count);
            for (int i = 0; i < sortedHeroList.Count; i++)
            {
                // Starts at 1 because entry 0 is never a hero slot; j reaching the array length
                // means the hero is not placed.
                int j = 1;
                for (; j < tempUpHeroArray.Length; j++)
                {
                    if (sortedHeroList[i].heroServerData.key == tempUpHeroArray[j])
                        break;
                }

                if (j >= tempUpHeroArray.Length)
                {
                    notUpHeroList.Add(sortedHeroList[i]);
                }
            }
            heroListGrid.SetInfoList<HeroData>(notUpHeroList, heroItemObj,false,false);
            heroListGrid.SetCallBackFunction(gameObject, "OnHeroItemClicked");
        }
    }

    /// <summary>
    /// 刷新上阵英雄列表
    /// </summary>
    public virtual void RefreshUpHeroList()
    {
        upHeroCount = 0;
        // Only positions up to maxHeroCount are counted and shown, so keys in higher positions do
        // not affect the count label.
        for (int i = 1; i <= maxHeroCount; i++)
        {
            long heroKey = tempUpHeroArray[i];
            if (heroKey > 0)
            {
                upHeroCount++;
                arenaUpHeroItemList[i - 1].SetData(HeroDataCenter.GetHeroDataByHeroKey(heroKey));
            }
            else
                arenaUpHeroItemList[i - 1].SetData(null);
        }
        // Shows free slots over total; with 5 slots and 3 heroes placed it reads 2/5.
        totalCount.text = string.Format("{0}/{1}", maxHeroCount - upHeroCount, maxHeroCount);

        // beChanged must be updated here because SaveFormation returns early when it is false.
        IsFormationChanged();
    }

    /// <summary>
    /// 保存上阵的英雄列表
    /// </summary>
    public virtual void SaveFormation()
    {
        if(!beChanged)
            return;

        if (upHeroCount <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_Arena_FormationCannotBeEmpty"));
            return;
        }
        // Compacts the formation: heroes at positions 2 and 5 are sent and stored as positions 1
        // and 2. Since k never passes i, writing orgUpHeroArray[k] only touches entries already
        // cleared in this loop.
        int k = 1;
        List<ArenaEmbattleInfo> arenaEmbattleInfoList = new List<ArenaEmbattleInfo>();
        for (int i = 1; i < tempUpHeroArray.Length; i++)
        {
            orgUpHeroArray[i] = 0;
            if (tempUpHeroArray[i] > 0)
            {
                ArenaEmbattleInfo embattleInfo = new ArenaEmbattleInfo();
                embattleInfo.heroKey = tempUpHeroArray[i];
                embattleInfo.index = k;
                arenaEmbattleInfoList.Add(embattleInfo);
                orgUpHeroArray[k++] = tempUpHeroArray[i];
            }
        }
        hasDidSave = true;
        beChanged = false;
        // The compacted baseline becomes the working copy, so the following refresh finds no
        // change and the slots show no gaps.
        orgUpHeroArray.CopyTo(tempUpHeroArray, 0);
        RefreshUpHeroList();

        ArenaCGMessage.CG_Arena_Embattle_Hero(arenaEmbattleInfoList, true);
    }

    /// <summary>
    /// 上阵
    /// </summary>
    public ArenaUpHeroItemCtrl UpHero(HeroData data, ArenaHeroItemCtrl heroCtrl)
    {
        //1、 然后上阵
        //查找空位置
        //上阵数据
        //刷新已上阵列表
        //刷新上阵条件别的列表

        //判断是不是有动画,有的话马上就跳动话，结束
        if (portraitMoveAnimation.IsPlaying)
            RefreshUpHeroList();

        // GetEmptyUpPos checks each slot item's displayed data, which only RefreshUpHeroList
        // updates. A slot filled by an earlier click whose move animation has not ended would
        // still look empty, hence the refresh above while the animation plays.
        ArenaUpHeroItemCtrl upCtrl = GetEmptyUpPos();
        if (upCtrl == null)
        {
            if (this is CompetitionLineUpPanel)
                UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Competition_TodayonlyXcanUp"), maxHeroCount));
            return null;
        }

        // thisIndex is used directly as the array position, so it must be the 1-based number
        // passed in Init.
        tempUpHeroArray[upCtrl.thisIndex] = data.heroServerData.key;

        if (heroCtrl != null)
        {
            Vector3 fromPos = heroCtrl.transform.position;
            portraitMoveAnimation.moveObject.position = fromPos;
            portraitMoveAnimation.gameObject.SetActive(true);
            //滑动之后才跳动
            portraitMoveAnimation.Play(fromPos, upCtrl.transform.position, OnHeroPortraitMoveEnd);

            draggedPortrait.SetPortrait(data.heroTmpl, (int)data.heroServerData.traitLv, 0);

            //播放移动中的特效
            portraitMovingEffect.Play();
            portraitMoveEndEffect.Stop(false);
            //在上阵目标处播放特效
            portraitMoveEndEffect.transform.position = upCtrl.transform.position;

        }
        // With a source item, the slot list is redrawn in OnHeroPortraitMoveEnd once the move
        // finishes; without one, it is redrawn at once.
        RefreshHeroList();
        if (heroCtrl == null)
            RefreshUpHeroList();
        return upCtrl;
    }

    /// <summary>
    /// 下阵
    /// </summary>
    public void DownHero(ArenaUpHeroItemCtrl ctrl)
    {
        tempUpHeroArray[ctrl.thisIndex] = 0;

        RefreshHeroList();
        RefreshUpHeroList();
    }

    /// <summary>
    /// 找到空位置
    /// </summary>
    private ArenaUpHeroItemCtrl GetEmptyUpPos()
    {
        // Scans only the first maxHeroCount slots and returns the lowest empty one, or null when
        // all are filled.
        for (int i = 0; i < maxHeroCount; i++)
        {
            if (arenaUpHeroItemList[i].thisHeroData == null)
            {
                return arenaUpHeroItemList[i];
            }
        }
        return null;
    }

    #region EventHandler
    /// <summary>
    /// 关闭按钮点击事件
    /// </summary>
    public void OnCloseBtnClicked()
    {
        SaveFormation();
        CloseClick();
    }

    /// <summary>
    /// 灰色 英雄item的单击事件
    /// </summary>
    public void OnHeroItemClicked(ArenaHeroItemCtrl heroCtrl)
    {
        UpHero(heroCtrl.heroData, heroCtrl);
    }

    /// <summary>
    /// 上阵的 英雄item的单击事件(实现了下阵功能)
    /// </summary>
    public void OnHeroUpItemClicked(ArenaUpHeroItemCtrl ctrl)
    {
        DownHero(ctrl);
    }

    /// <summary>
    /// 自动选择按钮点击事件
    /// </summary>
    public void OnAutomaticSelectBtnClicked()
    {
        for (int i = 1; i < tempUpHeroArray.Length; i++)
            tempUpHeroArray[i] = 0;

        // Fills positions from 1 upward with the first heroes in sortedHeroList, stopping at the
        // slot limit or at the end of the list.
        for (int i = 0; i < maxHeroCount && i < sortedHeroList.Count; i++)
        {
            tempUpHeroArray[i + 1] = sortedHeroList[i].heroServerData.key;
        }

        RefreshUpHeroList();
        RefreshHeroList();
    }

    /// <summary>
    /// 一键下阵按钮点击事件
    /// </summary>
    public void OnRemoveAllBtnClicked()
    {
        for (int i = 1; i < tempUpHeroArray.Length; i++)
            tempUpHeroArray[i] = 0;

        RefreshUpHeroList();
        RefreshHeroList();
    }

    /// <summary>
    /// 保存按钮点击事件
    /// </summary>
    public void OnSaveBtnClicked()
    {
        if (!beChanged)
            return;

        SaveFormation();
    }

    /// <summary>
    /// 移动动画完成时的回调
    /// </summary>
    public void OnHeroPortraitMoveEnd()
    {
        RefreshUpHeroList();

      // Swaps the moving effect for the end effect, which UpHero already placed at the target
      // slot.
      portraitMovingEffect.Stop(false);
       portraitMoveEndEffect.Play();
    }

    /// <summary>
    /// 服务器上下阵成功的回调
    /// </summary>
    public static void OnFormationDataReceived()
    {
        if (hasDidSave == true)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_General_SaveSucceed"));
            hasDidSave = false;
        }
        
    }


    #endregion

    #region tools

    protected virtual void IsFormationChanged()
    {
        beChanged = false;
        // Any differing position counts as a change, including the same heroes in a new order.
        for (int i = 1; i < tempUpHeroArray.Length; i++)
        {
            if (tempUpHeroArray[i] != orgUpHeroArray[i])
            {
                beChanged = true;
                break;
            }
        }
    }

    #endregion
}
