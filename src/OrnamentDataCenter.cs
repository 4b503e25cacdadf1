/*
 * Keeps the client's static copy of owned ornaments and ornament chips, built from server messages
 * and queried by UI code. SetOrnamentInBag and SetOrnamentChipsData replace a whole list, while
 * UpdateOrnamentInBag and UpdateOrnamentChipsData apply delete, add or modify batches matched on
 * the server's key. Records being stored pass through TurnOrnamentDataType or
 * TurnOrnamentChipsDataType, which pair them with a template from OrnamentsTemplateVODataCenter.
 * After each list change a DynamicDataCenter notice goes out under ORNAMENT_IN_SLOT or
 * ORNAMENTCHIPS_INFO. Most queries scan ornamentSlotInBag in list order, treating heroKey 0 as an
 * unworn item and a matching heroKey as worn by that hero. RemoveAllDatas empties both lists in
 * place and drops the related callbacks.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 拥有者最大的饰品列表类
/// </summary>
public class OrnamentDataCenter {
    public static int FeedBackSuccess = 1000;           //成功
    public static int FeedBackFaild = 0;                //失败
    public static int Equip = 0;                           //表示装备
    public static int Item = 2;                             //表示道具
    public static int Fragment = 1;                     //表示碎片

    /// <summary>
    /// UpdateDelete, UpdateAdd and UpdateModify are compared with msg.statusType in both update
    /// handlers; a statusType matching none of them changes nothing but still sends the notice.
    /// </summary>
    public static int UpdateDelete = 0;                 //表示间饰品从服务器删除
    public static int UpdateAdd = 1;                        //表示添加饰品
    public static int UpdateModify = 2;                 //表示修改饰品

    /// <summary>
    /// Within this class these two are only reset to null, in RemoveAllDatas.
    /// </summary>
    public static OrnamentsTemplateVO curQiangDuoSPItemVO=null;         //当前强夺饰品的OrnamentsTemplateVO  
    public static OrnamentDataInfo curQiangDuoOrnamentInfo = null;         //当前强夺饰品的信息  

    /// <summary>
    /// Bumped once per recognised delete, add or modify batch in UpdateOrnamentInBag, whatever the
    /// batch size, and reset to 0 by RemoveAllDatas, so comparing two readings shows whether the
    /// bag changed in between.
    /// </summary>
    public static int ornamentSlotInBagIndex=0;      // 计数顺序标记
    /// <summary>
    /// Each entry pairs the server record (OrnamentBagInfo) with its template (ornamentsTempVO) and
    /// a computed fight value; this class never replaces the list instance, only clears and refills
    /// it.
    /// </summary>
    public static List<OrnamentDataInfo> ornamentSlotInBag = new List<OrnamentDataInfo>(); //饰品背包	
    public static List<OrnamentChipsDataInfo> ornamentsChipLst = new List<OrnamentChipsDataInfo>();//物品背包
    /// <summary>
    /// Template ID watched by the add branch of UpdateOrnamentInBag; when an added ornament has
    /// this template ID the field is reset to 0 and a result is shown.
    /// </summary>
    public static int ComposeOrnamentID = 0;
    /// <summary>
    /// When true, the next add batch in UpdateOrnamentInBag is also summarised in one
    /// CommonRewardPanel, and the flag is cleared.
    /// </summary>
    public static bool isOneKeyCompose = false;
    /// <summary>
    /// 目标饰品碎片数量
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static int GetOrnamentChipCount(int id)
    {
        if (ornamentsChipLst == null)
            return 0;
        else
        {
            // One code can appear in several chip entries, so every matching count is added up;
            // e.g. two entries of code 12301 with counts 2 and 3 give 5, and no match gives 0.
            int ornamentsChipCount = 0;
            foreach (OrnamentChipsDataInfo tempInfo in ornamentsChipLst)
            {
                if (tempInfo.OrnamentChipsInfo.code == id)
                {
                    ornamentsChipCount += tempInfo.OrnamentChipsInfo.count;
                }
            }
            return ornamentsChipCount;
        }
    }
    
    #region 与物品信息有关
    /// <summary>
    /// 获取所有的饰品
    /// </summary>
    /// <returns></returns>
    public static List<OrnamentDataInfo> GetShiPingsInBag()
    {
        // Returns the stored list itself, not a copy, so a caller that edits it edits the bag.
        return ornamentSlotInBag;
    }
    /// <summary>
    /// First entry in list order whose template equipType is not 7, or null if every entry has
    /// equipType 7 or the bag is empty.
    /// </summary>
    public static OrnamentDataInfo GetFirstShiPingsInBagExcludeExp() {
        foreach (OrnamentDataInfo ornamentInfo in ornamentSlotInBag)
        {
            if (ornamentInfo.ornamentsTempVO.equipType != 7)
                return ornamentInfo;
        }
        return null;
    }
    public static List<OrnamentDataInfo> GetShiPingsInBagExcludeExp(){
        List<OrnamentDataInfo> ornamentTemps = new List<OrnamentDataInfo>();
        foreach (OrnamentDataInfo ornamentInfo in ornamentSlotInBag)
        {
            if (ornamentInfo.ornamentsTempVO.equipType != 7) {
                ornamentTemps.Add(ornamentInfo);
            }
        }
        return ornamentTemps;
    }
    /// <summary>
    /// Same filter as GetShiPingsInBagExcludeExp plus template grade of at least 3; e.g. grades 2,
    /// 3 and 5 keep only the 3 and the 5.
    /// </summary>
    public static List<OrnamentDataInfo> GetShiPingsInBagExcludeExpAndCanRefine() {
        List<OrnamentDataInfo> ornamentTemps = new List<OrnamentDataInfo>();
        foreach (OrnamentDataInfo ornamentInfo in ornamentSlotInBag)
        {
            if (ornamentInfo.ornamentsTempVO.grade >= 3 && ornamentInfo.ornamentsTempVO.equipType != 7)
            {
                ornamentTemps.Add(ornamentInfo);
            }
        }
        return ornamentTemps;
    }
    /// <summary>
    /// 通过key查找饰品
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static OrnamentDataInfo GetShiPingByKey(long key)
    {
        // First entry whose server key matches, or null when none does.
        foreach (OrnamentDataInfo ornamentInfo in ornamentSlotInBag)
        {
            if (ornamentInfo.OrnamentBagInfo.key == key)
            {
                return ornamentInfo;
            }
        }
        return null;
    }
    /// <summary>
    /// Counts by itemId, not by key: copies of this item with heroKey 0, meaning no hero wears
    /// them.
    /// </summary>
    public static int GetShiPingByKeyUnInHero(int itemid) {
        int count = 0;
        foreach (OrnamentDataInfo ornamentInfo in ornamentSlotInBag)
        {
            if (ornamentInfo.OrnamentBagInfo.itemId == itemid && ornamentInfo.OrnamentBagInfo.heroKey==0)
            {
                count++;
            }
        }
        return count;
    }
    /// <summary>
    /// 获取精炼材料的数目
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public static int GetJingLianCaiLiaoCountByID(int ID) {
        // Only untouched copies count: unworn, with lv, refinelv and exp all 0, so a copy that has
        // gained any level, refine level or exp is left out.
        int count = 0;
        foreach (OrnamentDataInfo ornamentInfo in ornamentSlotInBag)
        {
            if (ornamentInfo.OrnamentBagInfo.itemId == ID && ornamentInfo.OrnamentBagInfo.heroKey == 0 && ornamentInfo.OrnamentBagInfo.lv == 0 && ornamentInfo.OrnamentBagInfo.refinelv == 0 && ornamentInfo.OrnamentBagInfo.exp==0) {
                count++;
            }
        }
        return count;
    }


    /// <summary>
    /// 目标饰品数量
    /// </summary>
    /// <param name="ornamentID"></param>
    /// <returns></returns>
    public static int GetOrnamentCount(int ornamentID)
    {
        // Counts every copy with this itemId, worn or not.
        int count = 0;
        foreach (OrnamentDataInfo ornamentInfo in ornamentSlotInBag)
        {
            if (ornamentInfo.OrnamentBagInfo.itemId == ornamentID)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// 判断该ID的饰品是否已佩戴在该武将身上
    /// </summary>
    /// <param name="heroKey"></param>
    /// <param name="ornamentID"></param>
    /// <returns></returns>
    public static bool IsOrnamentOnHero(long heroKey, int ornamentID)
    {
        // True as soon as one entry has both this itemId and this heroKey.
        foreach (OrnamentDataInfo ornamentInfo in ornamentSlotInBag)
        {
            if (ornamentInfo.OrnamentBagInfo.itemId == ornamentID && ornamentInfo.OrnamentBagInfo.heroKey == heroKey)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获取未装备饰饰品
    /// </summary>
    /// <returns></returns>
    public static List<OrnamentDataInfo> GetShiPingsNotEquipExceptKey(long key)
    {
        // Unworn items (heroKey 0) except the one whose key equals key; a key matching nothing
        // returns every unworn item.
        List<OrnamentDataInfo> ornamentTemps = new List<OrnamentDataInfo>();
        if (ornamentSlotInBag != null)
        {
            foreach (OrnamentDataInfo ornamentInfo in ornamentSlotInBag)
            {
                if (ornamentInfo.OrnamentBagInfo.heroKey == 0 && key != ornamentInfo.OrnamentBagInfo.key)
                {
                    ornamentTemps.Add(ornamentInfo);
                }
            }
        }
        return ornamentTemps;
    }
    /// <summary>
    /// 饰品碎片是否足够合成饰品
    /// </summary>
    /// <param name="ornament"></param>
    /// <returns></returns>
    public static bool IsOrnmentChipsEnough(OrnamentsTemplateVO ornament)
    {
        // Piece IDs are ornamentsID*100+1 through ornamentsID*100+stack, each needing an entry
        // with count of at least 1; e.g. ornamentsID 123 with stack 3 checks chips 12301, 12302
        // and 12303. The loop keeps going after a miss but the result stays false, and with stack
        // 0 nothing is checked and true is returned.
        bool IsSucc = true;
        if (ornamentsChipLst != null)
        {
            OrnamentChipsDataInfo ornamentsChip = null;
            for (int i = 0; i < ornament.stack; i++)
            {
                ornamentsChip = GetOrnamentChipsInBag(ornament.ornamentsID * 100 + i + 1);
                if (ornamentsChip == null || ornamentsChip.OrnamentChipsInfo.count < 1)
                {
                    IsSucc = false;
                }
            }
        }
        else
        {
            IsSucc = false;
        }
        return IsSucc;
    }

    /// <summary>
    /// Returns the smallest count among the same piece IDs as IsOrnmentChipsEnough, or -1 when the
    /// chip list is null, any piece is missing, or stack is 0; e.g. counts 3, 1 and 2 give 1, while
    /// a present piece with count 0 gives 0 rather than -1.
    /// </summary>
    public static int IsOrnmentChipsEnoughReturnNum(OrnamentsTemplateVO ornament)
    {
        int IsSucc = -1;
        if (ornamentsChipLst != null)
        {
            OrnamentChipsDataInfo ornamentsChip = null;
            for (int i = 0; i < ornament.stack; i++)
            {
                ornamentsChip = GetOrnamentChipsInBag(ornament.ornamentsID * 100 + i + 1);
                if (ornamentsChip != null && ornamentsChip.OrnamentChipsInfo != null)
                {
                    // -1 marks that no minimum is set yet, so the first piece found always sets
                    // it.
                    if (IsSucc == -1 || ornamentsChip.OrnamentChipsInfo.count < IsSucc)
                    {
                        IsSucc = ornamentsChip.OrnamentChipsInfo.count;
                    }
                }
                else
                {
                    // One missing piece turns the whole answer into -1, dropping any minimum found
                    // so far.
                    IsSucc = -1;
                    break;
                }
            }
        }
        else
        {
            IsSucc = -1;
        }
        return IsSucc;
    }


    /// <summary>
    /// 获取经验饰品以及不高于目标品质的未装备饰品（排除指定key）
    /// </summary>
    /// <returns></returns>
    public static List<OrnamentDataInfo> GetSPLessQualityNotEquipExceptKey(int quality, long key)
    {
        List<OrnamentDataInfo> ornamentTemps = new List<OrnamentDataInfo>();
        if (ornamentSlotInBag != null)
        {
            foreach (OrnamentDataInfo ornamentInfo in ornamentSlotInBag)
            {
                // Items with equipType 7 are added whatever their grade, heroKey or key; all other
                // items must have grade at most quality, be unworn and not carry the excluded key.
                if (ornamentInfo.ornamentsTempVO.equipType == 7)
                {
                    ornamentTemps.Add(ornamentInfo);
                }
                else if (ornamentInfo.ornamentsTempVO.grade <= quality && ornamentInfo.OrnamentBagInfo.heroKey == 0 && key != ornamentInfo.OrnamentBagInfo.key)
                {
                    ornamentTemps.Add(ornamentInfo);
                }
            }
        }
        return ornamentTemps;
    }

    /// <summary>
    /// 有没有相应Type的饰品
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static bool HasOrnamenttInBagByType(int type) {
        // Entries without a template are skipped; returns on the first match.
        foreach (OrnamentDataInfo ornamentInfo in ornamentSlotInBag)
        {
            if (ornamentInfo.ornamentsTempVO != null && ornamentInfo.ornamentsTempVO.equipType == type)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 获取饰品碎片信息
    /// </summary>
    /// <returns></returns>
    public static List<OrnamentsTemplateVO> GetShiPingPickItems()
    {
        // Keyed by template ID so each ornament appears once. A chip's template ID divided by 100
        // gives the ornament it builds, e.g. chip 12302 gives 123, whose template is then looked
        // up; afterwards every template with basis 1 not already present is added.
        Dictionary<int,OrnamentsTemplateVO> itemInfo = new Dictionary<int,OrnamentsTemplateVO>();

        if (ornamentsChipLst != null)
        {
            foreach (OrnamentChipsDataInfo chipInfo in ornamentsChipLst)
            {
                if (chipInfo.ornamentsTempVO != null && !itemInfo.ContainsKey(chipInfo.ornamentsTempVO.ornamentsID/100))
                {
                    itemInfo.Add(chipInfo.ornamentsTempVO.ornamentsID / 100, OrnamentsTemplateVODataCenter.GetTemplateVO(chipInfo.ornamentsTempVO.ornamentsID/100, true));
                }
            }
        }
        foreach (OrnamentsTemplateVO ornamentInfo in OrnamentsTemplateVODataCenter.instance.array)
        {
            if (ornamentInfo.basis == 1 && !itemInfo.ContainsKey(ornamentInfo.ornamentsID))
            {
                itemInfo.Add(ornamentInfo.ornamentsID, ornamentInfo);
            }
        }
        List<OrnamentsTemplateVO> keyList = new List<OrnamentsTemplateVO>();
        // Order follows the Dictionary's enumeration; nothing here sorts it.
        keyList.AddRange(itemInfo.Values);
        return keyList;
    }

    /// <summary>
    /// 通过类型获取饰品背中相应位置的饰品
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static List<OrnamentDataInfo> GetShiPingsInBagByType(EmEquipPosition pos)
    {
        List<OrnamentDataInfo> ornamentTemps = new List<OrnamentDataInfo>();
        if (ornamentSlotInBag != null)
        {
            foreach (OrnamentDataInfo ornamentInfo in ornamentSlotInBag)
            {
                // Compares equipType with the enum's integer value and takes worn and unworn items
                // alike.
                if (ornamentInfo.ornamentsTempVO.equipType == (int)pos)
                {
                    ornamentTemps.Add(ornamentInfo);
                }
            }
        }
        return ornamentTemps;
    }
    //获取更高级的饰品
    public static List<OrnamentDataInfo> GetStrongShiPinsInBagByType(EmEquipPosition pos,long heroKey) {
        // Collects unworn items for this position and notes the one this hero wears there; without
        // a worn one every unworn candidate is returned.
        List<OrnamentDataInfo> ornamentTemps = new List<OrnamentDataInfo>();
        OrnamentDataInfo equipingOne = null;
        if (ornamentSlotInBag != null)
        {
            foreach (OrnamentDataInfo ornamentInfo in ornamentSlotInBag)
            {
                if (ornamentInfo.ornamentsTempVO == null)
                {
                    continue;
                }
                if (ornamentInfo.ornamentsTempVO.equipType == (int)pos)
                {
                    if (ornamentInfo.OrnamentBagInfo.heroKey == heroKey)
                    {
                        // If the hero wears several items in this position, the last one in list
                        // order is used.
                        equipingOne = ornamentInfo;
                    }
                    else if (ornamentInfo.OrnamentBagInfo.heroKey == 0)
                    {
                        ornamentTemps.Add(ornamentInfo);
                    }
                }
            }
        }
        if (equipingOne == null)//当前武将没有穿此饰品 替换一切
        {
            return ornamentTemps;
        }
        else
        {
            List<OrnamentDataInfo> ornamentsCanEquip = new List<OrnamentDataInfo>();
            foreach (OrnamentDataInfo ornamentInfo in ornamentTemps)
            {//当前武将已穿饰品的品质, 等级 更高的才可能穿戴
                // A candidate stays only with a higher grade, or an equal grade and a higher lv;
                // e.g. worn grade 3 lv 5: grade 4 lv 1 stays, grade 3 lv 6 stays, grade 3 lv 5 is
                // dropped.
                if (ornamentInfo.ornamentsTempVO.grade > equipingOne.ornamentsTempVO.grade)
                {
                    ornamentsCanEquip.Add(ornamentInfo);
                }
                else if (ornamentInfo.ornamentsTempVO.grade == equipingOne.ornamentsTempVO.grade)
                {
                    if (ornamentInfo.OrnamentBagInfo.lv > equipingOne.OrnamentBagInfo.lv)
                    {
                        ornamentsCanEquip.Add(ornamentInfo);
                    }
                }
            }
            return ornamentsCanEquip;
        }
    }
    /// <summary>
    /// 脱光武将上的饰品
    /// </summary>
    /// <param name="heroKey"></param>
    public static void TakeOffOrnamentsInHero(long heroKey)
    {
        if (ornamentSlotInBag != null)
        {
            foreach (OrnamentDataInfo ornamentInfo in ornamentSlotInBag)
            {
                if (ornamentInfo.ornamentsTempVO == null)
                {
                    continue;
                }
                if (ornamentInfo.OrnamentBagInfo.heroKey == heroKey)
                {
                    // Sends one unsnatch request per ornament this hero wears; this method itself
                    // does not edit ornamentSlotInBag.
                    OrnamentCGMessage.CG_Unsnatch_Ornaments(heroKey, ornamentInfo.OrnamentBagInfo.key,true);
                }
            }
        }
    }

    public static OrnamentDataInfo GetShiPingInHeroPosition(EmEquipPosition pos,long herokey) {
        if (ornamentSlotInBag != null)
        {
            foreach (OrnamentDataInfo ornamentInfo in ornamentSlotInBag)
            {
                // First item in list order worn by herokey in this position, or null.
                if (ornamentInfo.ornamentsTempVO.equipType == (int)pos && ornamentInfo.OrnamentBagInfo.heroKey == herokey) {
                    return ornamentInfo;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 通过heroKey查询饰品
    /// </summary>
    /// <param name="heroKey">武将Key</param>
    /// <returns></returns>
    public static OrnamentDataInfo[] GetOrnamentsOnHero(long heroKey)
    {
        // Two slots indexed by equipType - 5: equipType 5 goes to index 0 and 6 to index 1, and a
        // slot with nothing worn stays null.
        OrnamentDataInfo[] ornamentInfoArray = new OrnamentDataInfo[2];
        if (ornamentSlotInBag != null)
        {
            foreach (OrnamentDataInfo ornamentInfo in ornamentSlotInBag)
            {
                if (ornamentInfo.ornamentsTempVO == null)
                {
                    continue;
                }
                if (ornamentInfo.OrnamentBagInfo.heroKey == heroKey)
                {
                    ornamentInfoArray[ornamentInfo.ornamentsTempVO.equipType - 5] = ornamentInfo;
                }
            }
        }
        return ornamentInfoArray;
    }
    public static OrnamentChipsDataInfo GetOrnamentChipsInBag(int id)
    {
        if (ornamentsChipLst != null)
        {
            for (int i = 0; i < ornamentsChipLst.Count; i++)
            {
                // Matches on the chip's template ornamentsID and returns the first match, or null.
                if (ornamentsChipLst[i].ornamentsTempVO.ornamentsID == id)
                {
                    return ornamentsChipLst[i];
                }
            }
        }
        return null;
    } 
    /// <summary>
    /// 收到服务器发来的背包饰品信息
    /// </summary>
    /// <param name="msg"></param>
    public static void SetOrnamentInBag(GC_Get_OrnamentsInfo_List_Msg msg)
    {
        // Replaces the whole bag: cleared, then refilled in message order.
        ornamentSlotInBag.Clear();
        foreach (OrnamentsInfo ornamentInfo in msg.updateOrnamentsList)
        {
            ornamentSlotInBag.Add(TurnOrnamentDataType(ornamentInfo));
        }

        // CalculateProvideExp runs only once every entry is already in the list.
        foreach (OrnamentDataInfo ornamentDatainfo in ornamentSlotInBag) {
            ornamentDatainfo.CalculateProvideExp();
        }
        DynamicDataCenter.ReceiveData(EmDataType.ORNAMENT_IN_SLOT);
    }
    /// <summary>
    /// 收到服务器更新的背包饰品信息，有添加、更改、以及删除
    /// </summary>
    /// <param name="msg"></param>
    public static void UpdateOrnamentInBag(GC_UpDate_OrnamentsInfo_List_Msg msg)
    {
        if (msg.statusType == (int)UpdateDelete)
        {
            // The counter bumps once before the batch is applied, however many entries it holds.
            ornamentSlotInBagIndex++;
            foreach (OrnamentsInfo ornamentInfo in msg.updateOrnamentsList)
            {
                // Scanning backwards keeps RemoveAt from shifting an unvisited entry into the
                // current index, and every entry with this key is removed, not only the first.
                for (int i = ornamentSlotInBag.Count - 1; i >= 0; i--)
                {
                    if (ornamentSlotInBag[i].OrnamentBagInfo.key == ornamentInfo.key)
                    {
                        ornamentSlotInBag.RemoveAt(i);
                    }
                }
            }
        }
        else if (msg.statusType == (int)UpdateAdd)
        {
            ornamentSlotInBagIndex++;
            foreach (OrnamentsInfo ornamentInfo in msg.updateOrnamentsList)
            {
                // This check only logs: break leaves the inner loop and the entry is still added
                // below.
                for (int i = 0; i < ornamentSlotInBag.Count; i++)
                {
                    if (ornamentSlotInBag[i].OrnamentBagInfo.key == ornamentInfo.key)
                    {
                        Debug.LogError(string.Format("要增加的饰品本来就存在（这是个bug！！！）：ID={0} key={1}", ornamentSlotInBag[i].OrnamentBagInfo.itemId, ornamentSlotInBag[i].OrnamentBagInfo.key));
                        break;
                    }
                }
                OrnamentDataInfo temp = TurnOrnamentDataType(ornamentInfo);
                if (temp != null)
                {
                    ornamentSlotInBag.Add(temp);
                    temp.CalculateProvideExp();
                    // ComposeOrnamentID is cleared on the first match, so at most one item per
                    // batch triggers this; when autoStep is 4 the automatic run is stopped instead
                    // of opening the detail panel.
                    if (temp.ornamentsTempVO.ornamentsID == ComposeOrnamentID) {
                        ComposeOrnamentID = 0;
                        //打开饰品详情界面
                        if (UIOrnamentPickSuiPianPanel.autoStep == 4)
                        {
                            UIOrnamentPickSuiPianPanel.StopAutoQiangDuo();
                        }
                        else {
                            UIPanelManagerGlobal.GetInstance().OpenPanel("OrnamentDetailPanel", new object[] { 3, temp });
                        }
                    }
                }
            }
            if (isOneKeyCompose==true) {
                isOneKeyCompose = false;
                // Added items are folded by itemId into RewardData entries of rewardKind 14; e.g.
                // items A, A, B become A with count 2 and B with count 1, shown in one panel.
                List<RewardData> datasList = new List<RewardData>();
                foreach (OrnamentsInfo ornamentInfo in msg.updateOrnamentsList)
                {
                    RewardData tempOne = null;
                    foreach (RewardData tempData in datasList) {
                        if (tempData.rewardId == ornamentInfo.itemId) {
                            tempData.rewardCount += 1;
                            tempOne = tempData;
                            break;
                        }
                    }
                    if (tempOne == null) {
                        RewardData rewardData = new RewardData();
                        rewardData.rewardKind = 14;
                        rewardData.rewardCount = 1;
                        rewardData.rewardId = ornamentInfo.itemId;
                        datasList.Add(rewardData);
                    }
                }
                UIPanelManagerGlobal.GetInstance().OpenPanel("CommonRewardPanel",new object[] { datasList});
            }

        }
        else if (msg.statusType == (int)UpdateModify)
        {
            ornamentSlotInBagIndex++;
            foreach (OrnamentsInfo ornamentInfo in msg.updateOrnamentsList)
            {
                for (int i = 0; i < ornamentSlotInBag.Count; i++)
                {
                    if (ornamentSlotInBag[i].OrnamentBagInfo.key == ornamentInfo.key)
                    {
                        // Compared before the record is overwritten, so OrnamentRefineUped still
                        // receives the old record next to the new one.
                        if (ornamentSlotInBag[i].OrnamentBagInfo.refinelv < ornamentInfo.refinelv)//饰品精炼等级提升
                        {
                            OrnamentRefineUped(ornamentSlotInBag[i].OrnamentBagInfo, ornamentInfo);
                        }
                        ornamentSlotInBag[i].OrnamentBagInfo = ornamentInfo;
                        // fight is recomputed by converting the new record a second time and
                        // keeping only its fight value.
                        ornamentSlotInBag[i].fight = TurnOrnamentDataType(ornamentInfo).fight;
                        ornamentSlotInBag[i].CalculateProvideExp();
                        // Stops at the first entry with this key.
                        break;
                    }
                }
            }
        }
        //派发消息，通知界面显示背包
        DynamicDataCenter.ReceiveData(EmDataType.ORNAMENT_IN_SLOT);
    }
    /// <summary>
    /// 当饰品精炼提升时调用服务器下发
    /// </summary>
    /// <param name="oldData"></param>
    /// <param name="newData"></param>
    public static void OrnamentRefineUped(OrnamentsInfo oldData,OrnamentsInfo newData) {
        // Only forwards when the panel instance exists; otherwise this method reports the refine
        // change nowhere.
        if (OrnamentStrengthAndRefiningPanel.instance != null) {
            OrnamentStrengthAndRefiningPanel.instance.OrnamentRefineUped(oldData, newData);
        }
    }
    
    /// <summary>
    /// 收到服务器发来的饰品碎片信息
    /// </summary>
    /// <param name="msg"></param>
    public static void SetOrnamentChipsData(GC_Get_OrnamentsChipInfo_List_Msg msg)
    {
        // Full replace in message order; the red point check runs on the new list before the
        // notice goes out.
        ornamentsChipLst.Clear();
        foreach (OrnamentsChipInfo ornamentCardInfo in msg.updateOrnamentsChipList)
        {
            ornamentsChipLst.Add(TurnOrnamentChipsDataType(ornamentCardInfo));
        }
        RedPointManager.GetInstance().OrnamentChipsCanCompose();
        DynamicDataCenter.ReceiveData(EmDataType.ORNAMENTCHIPS_INFO);
    }

    public static void UpdateOrnamentChipsData(GC_UpDate_OrnamentsChipInfo_List_Msg msg)
    {
        if (msg.statusType == (int)UpdateDelete)
        {
            foreach (OrnamentsChipInfo ornamentCardInfo in msg.updateOrnamentsChipList)
            {
                // Backwards scan so RemoveAt skips nothing; every entry with this key is removed.
                for (int i = ornamentsChipLst.Count - 1; i >= 0; i--)
                {
                    if (ornamentsChipLst[i].OrnamentChipsInfo.key == ornamentCardInfo.key)
                    {
                        ornamentsChipLst.RemoveAt(i);
                    }
                }
            }
        }
        else if (msg.statusType == (int)UpdateAdd)
        {
            foreach (OrnamentsChipInfo ornamentCardInfo in msg.updateOrnamentsChipList)
            {
                // Added without checking for an entry that already has this key.
                ornamentsChipLst.Add(TurnOrnamentChipsDataType(ornamentCardInfo));
            }
        }
        else if (msg.statusType == (int)UpdateModify)
        {
            foreach (OrnamentsChipInfo ornamentCardInfo in msg.updateOrnamentsChipList)
            {
                for (int i = 0; i < ornamentsChipLst.Count; i++)
                {
                    // No break here: every entry with this key receives the new record.
                    if (ornamentsChipLst[i].OrnamentChipsInfo.key == ornamentCardInfo.key)
                    {
                        ornamentsChipLst[i].OrnamentChipsInfo = ornamentCardInfo;
                    }
                }
            }
        }
        // Runs after any statusType, including one matching no branch.
        RedPointManager.GetInstance().OrnamentChipsCanCompose();
        DynamicDataCenter.ReceiveData(EmDataType.ORNAMENTCHIPS_INFO);
    }
    #endregion

    #region 数据类型转换
    /// <summary>
    /// 将服务器发送过来的饰品信息类型转换为由数据表提供默认值的新类型
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    private static OrnamentDataInfo TurnOrnamentDataType(OrnamentsInfo info)
    {
        // Always returns a new object: with no template, ornamentsTempVO stays null, fight is not
        // set and an error is logged.
        OrnamentDataInfo ornamentInfo = new OrnamentDataInfo();
        ornamentInfo.OrnamentBagInfo = info;
        ornamentInfo.ornamentsTempVO = OrnamentsTemplateVODataCenter.GetTemplateVO(info.itemId, true);
        if (ornamentInfo.ornamentsTempVO == null)
        {
            Debug.LogError("客户端饰品表里没有服务器发过来的ID = " + info.itemId + "的饰品");
        }
        else
        {
            int ornamentAttack = ornamentInfo.ornamentsTempVO.attack + ornamentInfo.ornamentsTempVO.attackUp * ornamentInfo.OrnamentBagInfo.lv;
            int ornamentDefence = ornamentInfo.ornamentsTempVO.hp + ornamentInfo.ornamentsTempVO.hpUp * ornamentInfo.OrnamentBagInfo.lv;
            // fight = (attack + attackUp × lv) × 10 + (hp + hpUp × lv); e.g. attack 50, attackUp
            // 5, hp 200, hpUp 20, lv 3 give 65 and 260, so fight is 650 + 260 = 910.
            ornamentInfo.fight = ornamentAttack * 10 + ornamentDefence;
        }
        return ornamentInfo;
    }
    /// <summary>
    /// 将饰品碎片类型转换为由数据表提供默认值的新类型
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    private static OrnamentChipsDataInfo TurnOrnamentChipsDataType(OrnamentsChipInfo info)
    {
        OrnamentChipsDataInfo ornamentCardInfo = new OrnamentChipsDataInfo();
        ornamentCardInfo.OrnamentChipsInfo = info;
        // The template is looked up by the chip's code; a missing one is logged and the entry is
        // still returned and stored.
        ornamentCardInfo.ornamentsTempVO = OrnamentsTemplateVODataCenter.GetTemplateVO(info.code, true);
        if (ornamentCardInfo.ornamentsTempVO == null)
        {
            Debug.LogError("客户端饰品碎片表里没有服务器发过来的ID = " + info.code + "的饰品碎片");
        }
        return ornamentCardInfo;
    }

    /// <summary>
    /// 清空饰品相关数据
    /// </summary>
    public static void RemoveAllDatas()
    {
        // Resets the change counter and both curQiangDuo fields and empties both lists in place,
        // so references held elsewhere see them empty, then removes both data types and their
        // callbacks from DynamicDataCenter.
        ornamentSlotInBagIndex = 0;
        curQiangDuoSPItemVO = null;
        curQiangDuoOrnamentInfo = null;
        if (ornamentSlotInBag != null)
        {
            ornamentSlotInBag.Clear();
        }
        if (ornamentsChipLst != null)
        {
            ornamentsChipLst.Clear();
        }
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ORNAMENT_IN_SLOT);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ORNAMENTCHIPS_INFO);
    }
    #endregion
}
