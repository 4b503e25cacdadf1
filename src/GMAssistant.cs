/*
 * Turns Inspector checkbox presses into text commands for a game server's GM HTTP endpoint and
 * sends them one at a time. Each public bool works as a one-shot button: Update handles only the
 * first set flag in its else-if chain per frame and clears it. A handler either builds one command
 * or queues several, such as one per line of a pasted ID list or one per template of a given
 * grade. Update sends the head of cmdQueue only while waitForSvr is false. The coroutine's
 * completion then dequeues that command and clears the flag, so requests never overlap. A few
 * flags act locally instead of sending anything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GMAssistant : MonoBehaviour
{
    /// <summary>
    /// When set, the raw text in cmd is sent unchanged on the next frame; like every add/set bool
    /// below, Update clears it once handled.
    /// </summary>
    public bool doCmd = false;

    public int gold = 0;
    public bool addGold = false;
    public bool addGold10W = false;
    public bool addGold100W = false;
    public bool addGold1000W = false;

    public int diamond = 0;
    public bool addDiamond = false;
    public bool addDiamond10W = false;

    public int heroSoul = 0;
    public bool addHeroSoul = false;

    public int exploit = 0;
    public bool addExploit = false;

    public int roleExp = 0;
    public bool addRoleExp = false;

    public int roleLv = 0;
    public bool setRoleLv = false;

    public int vipLv = 0;
    public int vipScore;
    public bool addVipLv = false;
    public bool addVipScore = false;

    /// <summary>
    /// Sends one "!addHero" per line of heroIDList; the Grade buttons below instead queue every
    /// hero template of that grade.
    /// </summary>
    public bool addHero = false;

    public bool addHeroGrade2 = false;
    public bool addHeroGrade3 = false;
    public bool addHeroGrade4 = false;
    public bool addHeroGrade5 = false;

    public bool setHeroLv = false;
    /// <summary>
    /// heroExp and heroLv are each paired with heroId, a string, as the second argument of the
    /// addHeroExp and setHeroLv commands.
    /// </summary>
    public int heroExp = 0;
    public bool addHeroExp = false;
    public int heroLv = 0;

    /// <summary>
    /// Single fragment grant: heroDebrisID and heroDebrisCount become the two arguments of one
    /// command.
    /// </summary>
    public int heroDebrisCount = 0;
    public int heroDebrisID = 0;
    public bool addHeroDebris = false;
    
    /// <summary>
    /// Count applied to every line of heroDebrisIDList when addHeroDebrisList is pressed.
    /// </summary>
    public int heroDebrisCountList = 0;
    public bool addHeroDebrisList = false;

    /// <summary>
    /// Sends one "!addEquip" per line of equipmentIdList, using equipmentCount and equipmentLevel
    /// for every line.
    /// </summary>
    public bool addEquipment = false;
    public bool addEquipmentGrade1 = false;
    public bool addEquipmentGrade2 = false;
    public bool addEquipmentGrade3 = false;
    public bool addEquipmentGrade4 = false;
    
    public bool addOrnament = false;
    public bool addOrnamentGrade2 = false;
    public bool addOrnamentGrade3 = false;
    public bool addOrnamentGrade4 = false;

    public bool addArtifact = false;

    public int itemCount = 0;
    public bool addItem = false;
    public bool showAllItems = false;
    
    public bool addFlag = false;

    public int guideGroupID = 0;
    public int guideStepID = 0;
    public bool setGuide = false;

    public bool setPrefer = false;
    public int preferIntValue = 0;

    public int waveID;
    public bool openWave = false;

    public bool resetInfiniteTower = false;
    public bool resetBetting = false;
    
    public bool openAllFunction = false;
    public bool resetDailyInstance = false;

    /// <summary>
    /// Raw command text for doCmd; Update's local variable of the same name shadows this field,
    /// hence the explicit this.cmd there.
    /// </summary>
    public string cmd = string.Empty;
    /// <summary>
    /// List fields hold one ID per line; Update strips carriage returns and splits on newline, so
    /// text with Windows line endings splits the same way.
    /// </summary>
    public string heroIDList = "英雄ID列表";
    public string heroId = string.Empty;
    public string heroDebrisIDList = "英雄碎片列表";
    public string equipmentIdList = string.Empty;
    public int equipmentCount = 1;
    public int equipmentLevel = 1;

    /// <summary>
    /// Count and level used by the equipment grade buttons instead of equipmentCount and
    /// equipmentLevel.
    /// </summary>
    public int equipmentGradeXCount = 1;
    public int equipmentGradeXLv = 1;
    
    public int ornamentCount = 1;
    public string ornamentIdList = string.Empty;

    public int ornamentGradeXCount = 1;
    public int ornamentGradeXLv = 1;
    
    public int artifactCount = 1;
    public string artifactIdList = string.Empty;
    public string itemIdList = "物品id列表";

    public string flagIDList = "战旗id列表";
    public int flagCountX = 1;

    public string preferEntry = string.Empty;

    /// <summary>
    /// Pending commands in send order; the head stays queued while its request is in flight and is
    /// removed only in OnSeverHandled.
    /// </summary>
    private Queue<string> cmdQueue = new Queue<string>();

    void Update()
    {
        // Stays empty for handlers that enqueue directly or act locally, so the shared enqueue
        // step below is skipped for them.
        string cmd = string.Empty;

        if (doCmd == true)
        {
            cmd = this.cmd;
            this.doCmd = false;
        }
        else if (addGold == true)
        {
            cmd = "!addGold " + this.gold;
            this.addGold = false;
        }
        else if (addGold10W == true)
        {
            // Concatenating the double 100000d gives "!addGold 100000", with no decimal part.
            cmd = "!addGold " + 100000d;
            this.addGold10W = false;
        }
        else if (addGold100W == true)
        {
            cmd = "!addGold " + 1000000d;
            this.addGold100W = false;
        }
        else if (addGold1000W == true)
        {
            cmd = "!addGold " + 10000000d;
            this.addGold1000W = false;
        }
        else if (addDiamond == true)
        {
            cmd = "!addDiamond " + this.diamond;
            this.addDiamond = false;
        }
        else if (addDiamond10W == true)
        {
            cmd = "!addDiamond " + 100000d;
            this.addDiamond10W = false;
        }
        else if (addRoleExp == true)
        {
            cmd = "!addRoleExp " + this.roleExp;
            this.addRoleExp = false;
        }
        else if (setRoleLv == true)
        {
            cmd = "!addRoleLevel " + this.roleLv;
            this.setRoleLv = false;
        }
        else if (addHeroSoul == true)
        {
            cmd = "!addHeroSoul " + this.heroSoul;
            this.addHeroSoul = false;
        }
        else if (addExploit == true)
        {
            cmd = "!addExploit " + this.exploit;
            this.addExploit = false;
        }
        else if (addHero == true)
        {
            // Blank lines, for example from a trailing newline, are skipped here so they do not
            // become an "!addHero " command with no ID.
            string outStr = heroIDList.Replace("\r", string.Empty);
            string[] idAry = outStr.Split('\n');
            foreach (string heroId in idAry)
            {
                if (!string.IsNullOrEmpty(heroId))
                {
                    cmdQueue.Enqueue("!addHero " + heroId);
                }
            }
            this.addHero = false;
        }
        else if (addHeroGrade2 == true)
        {
            AddHeroByGrade(2);
            this.addHeroGrade2 = false;
        }
        else if (addHeroGrade3 == true)
        {
            AddHeroByGrade(3);
            this.addHeroGrade3 = false;
        }
        else if (addHeroGrade4 == true)
        {
            AddHeroByGrade(4);
            this.addHeroGrade4 = false;
        }
        else if (addHeroGrade5 == true)
        {
            AddHeroByGrade(5);
            this.addHeroGrade5 = false;
        }
        else if (addHeroExp == true)
        {
            cmd = string.Format("!addHeroExp {0} {1}", this.heroId, this.heroExp);
            this.addHeroExp = false;
        }
        else if (setHeroLv == true)
        {
            cmd = string.Format("!addHeroLevel {0} {1}", this.heroId, this.heroLv);
            this.setHeroLv = false;
        }
        else if (addHeroDebris == true)
        {
            cmd = string.Format("!addHeroFragment {0} {1}", this.heroDebrisID, this.heroDebrisCount);
            this.addHeroDebris = false;
        }
        else if (addHeroDebrisList == true)
        {
            // Each line becomes one command with the shared count; lines "11" and "12" with count
            // 5 give "!addHeroFragment 11 5" and "!addHeroFragment 12 5".
            string outStr = heroDebrisIDList.Replace("\r", string.Empty);
            string[] idAry = outStr.Split('\n');
            foreach (string heroId in idAry)
            {
                cmdQueue.Enqueue(string.Format("!addHeroFragment {0} {1}", heroId, this.heroDebrisCountList));
            }
            this.addHeroDebrisList = false;
        }
        else if (addEquipment == true)
        {
            string outStr = equipmentIdList.Replace("\r", string.Empty);
            string[] idAry = outStr.Split('\n');
            foreach (string equipId in idAry)
            {
                cmdQueue.Enqueue(string.Format("!addEquip {0} {1} {2}", equipId, this.equipmentCount, this.equipmentLevel));
            }
            this.addEquipment = false;
        }
        else if (addEquipmentGrade1 == true)
        {
            AddEquipmentByGrade(1);
            this.addEquipmentGrade1 = false;
        }
        else if (addEquipmentGrade2 == true)
        {
            AddEquipmentByGrade(2);
            this.addEquipmentGrade2 = false;
        }
        else if (addEquipmentGrade3 == true)
        {
            AddEquipmentByGrade(3);
            this.addEquipmentGrade3 = false;
        }
        else if (addEquipmentGrade4 == true)
        {
            AddEquipmentByGrade(4);
            this.addEquipmentGrade4 = false;
        }
        else if (addOrnament == true)
        {
            string outStr = ornamentIdList.Replace("\r", string.Empty);
            string[] idAry = outStr.Split('\n');
            foreach (string ornamentId in idAry)
            {
                cmdQueue.Enqueue(string.Format("!addOrnaments {0} {1}", ornamentId, this.ornamentCount));
            }
            this.addOrnament = false;
        }
        else if (addOrnamentGrade2 == true)
        {
            AddOrnamentByGrade(2);
            this.addOrnamentGrade2 = false;
        }
        else if (addOrnamentGrade3 == true)
        {
            AddOrnamentByGrade(3);
            this.addOrnamentGrade3 = false;
        }
        else if (addOrnamentGrade4 == true)
        {
            AddOrnamentByGrade(4);
            this.addOrnamentGrade4 = false;
        }
        else if (addArtifact == true)
        {
            string outStr = artifactIdList.Replace("\r", string.Empty);
            string[] idAry = outStr.Split('\n');
            foreach (string artifactId in idAry)
            {
                cmdQueue.Enqueue(string.Format("!addArtifact {0} {1}", artifactId, this.artifactCount));
            }
            this.addArtifact = false;
        }
        else if (addItem == true)
        {
            // Each ID line yields one "!giveItem" with the shared itemCount.
            string outStr = this.itemIdList.Replace("\r", string.Empty);
            string[] idAry = outStr.Split('\n');
            foreach (string itemId in idAry)
            {
                cmdQueue.Enqueue(string.Format("!giveItem {0} {1}", itemId, this.itemCount));
            }
            this.addItem = false;
        }
        else if (showAllItems == true)
        {
            // Prints the bag contents to the log without contacting the server.
            ShowAllBagItems();
            this.showAllItems = false;
        }
        else if (addFlag == true)
        {
            string outStr = flagIDList.Replace("\r", string.Empty);
            string[] idAry = outStr.Split('\n');
            foreach (string flagId in idAry)
            {
                cmdQueue.Enqueue(string.Format("!addFlag {0} {1}", flagId, this.flagCountX));
            }
            this.addFlag = false;
        }
        else if (addVipLv == true)
        {
            cmd = "!changeVip " + this.vipLv;
            this.addVipLv = false;
        }
        else if (addVipScore == true)
        {
            cmd = "!addVipFen " + this.vipScore;
            this.addVipScore = false;
        }
        else if (setGuide == true)
        {
            // Applied directly through the guide logic rather than through the command queue, then
            // confirmed with a popup.
            BeginnersGuideLogic.SetCurGuideStatusOnSvr(this.guideGroupID, this.guideStepID);
            UIPopTipsManager.PopText(string.Format("set guide: groupID = {0}, stepID = {1}", this.guideGroupID, this.guideStepID));
            this.setGuide = false;
        }
        else if (setPrefer == true)
        {
            // Resets this local preference key to 0 and saves it; the early return skips the
            // enqueue and send steps, so any queued command waits one more frame.
            PlayerPrefs.SetInt("hasBuyArtifact", 0);
            PlayerPrefs.Save();
            this.setPrefer = false;
            return;
        }
        else if (openWave == true)
        {
            cmd = string.Format("!openAllWave {0}", waveID);
            this.openWave = false;
        }
        else if (resetInfiniteTower == true)
        {
            cmd = "!resetClimb";
            this.resetInfiniteTower = false;
        }
        else if (resetBetting == true)
        {
            cmd = "!resetMammon";
            this.resetBetting = false;
        }
        else if (openAllFunction == true)
        {
            cmd = "!openAllFunction";
            this.openAllFunction = false;
        }
        else if (resetDailyInstance == true)
        {
            cmd = "!reSetWarDaily";
            this.resetDailyInstance = false;
        }
        // Single commands built above join the same queue as list commands, behind anything
        // already waiting.
        if (cmd != string.Empty)
        {
            cmdQueue.Enqueue(cmd);
        }
        // Peek leaves the command queued so that OnSeverHandled can dequeue and report exactly the
        // command that was sent.
        if (cmdQueue.Count > 0 && waitForSvr == false)
        {
            string temp = cmdQueue.Peek();
            SendCommand(temp);
            waitForSvr = true;
            Debug.Log("Send command: " + temp);
        }
    }

    /// <summary>
    /// True from the moment a request starts until OnSeverHandled runs; Update sends nothing while
    /// it is set.
    /// </summary>
    private bool waitForSvr = false;

    /// <summary>
    /// Empty or null text only logs an error; otherwise the command is turned into a URL and sent
    /// by a coroutine on this component.
    /// </summary>
    public void SendCommand(string command)
    {
        if (string.IsNullOrEmpty(command) == false)
        {
            string url = GetUrl(command);
            StartCoroutine(SendMsgToSvr(url));
        }
        else
        {
            Debug.LogError("Please Input content");
        }
    }

    /// <summary>
    /// Builds the GM request URL from the current server's host and port and the logged-in user ID;
    /// returns null when LoginManager has no effective server.
    /// </summary>
    public string GetUrl(string str)
    {
        string url = null;
        GameServerVO serverInfo = LoginManager.GetEffectServerInfo();
        if (serverInfo != null)
        {
            // Percent-encodes only these characters. Because '%' is not in the set, escapes
            // inserted by earlier replacements are not encoded again; "!addGold 100" becomes
            // "%21addGold%20100".
            str = str.Replace(" ", "%20")
            .Replace("!", "%21").Replace("&", "%26")
            .Replace("/", "%2F").Replace(":", "%3A")
            .Replace("=", "%3D").Replace("?", "%3F")
            .Replace("~", "%7E");
            url = string.Format("http://{0}:{1}/gmCommand?uid={2}&command={3}", serverInfo.url, serverInfo.port, LoginManager.GetInstance().userID, str);
        }
        return url;
    }

    public void OnSeverHandled(bool succeed, string msg)
    {
        // Removes the command that was peeked and sent; this pairing holds because Update starts a
        // request only when waitForSvr is false.
        string temp = cmdQueue.Dequeue();
        // Success and failure are only logged differently; in both cases the command has already
        // left the queue and is not resent.
        if (succeed == true)
        {
            Debug.Log("command: " + temp + " is arrived at server, RemainCount = " + cmdQueue.Count);

        }
        else
        {
            Debug.LogError("command: " + temp + " is not arrived at server, RemainCount = " + cmdQueue.Count);
        }
        UIPopTipsManager.PopText("执行命令：" + temp);
        // Clearing the flag lets the next Update send the following queued command.
        waitForSvr = false;
    }

    /// <summary>
    /// Waits for the WWW request to finish; success depends only on an empty transport error, and
    /// the response body is not read.
    /// </summary>
    public IEnumerator SendMsgToSvr(string url)
    {
        WWW www = new WWW(url);
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            OnSeverHandled(true, string.Empty);
        }
        else
        {
            OnSeverHandled(false, www.error);
        }        
    }     

    public static void ShowAllBagItems()
    {
        // Prints a separator, then one line per bag item with its template ID, localized name and
        // stack count.
        print("================================================");
        List<ItemDataInfo> itemInfoList = BagDataCenter.GetItemsInBag();
        for(int i = 0; i < itemInfoList.Count; ++i)
        {
            print(string.Format("id = {0}, name = {1}, count = {2}",
                itemInfoList[i].itemTemplateVO.itmeID, StormLocalization.Get(itemInfoList[i].itemTemplateVO.nameID), itemInfoList[i].itemBagInfo.count));     
        }
    }

    /// <summary>
    /// Collects every hero template ID whose grade matches; returns an empty list when the hero
    /// template data center has no instance.
    /// </summary>
    public static List<int> GetHeroIDsByGrade(int grade)
    {
        List<int> idList = new List<int>();
        if (HeroTemplateVODataCenter.instance == null)
        {
            return idList;
        }
        foreach (HeroTemplateVO heroVO in HeroTemplateVODataCenter.instance.array)
        {
            if (heroVO.grade == grade)
            {
                idList.Add(heroVO.heroID);
            }
        }
        return idList;
    }
    /// <summary>
    /// Queues one "!addHero" per hero of the grade; an unmatched grade or unloaded data queues
    /// nothing.
    /// </summary>
    public void AddHeroByGrade(int grade)
    {
        List<int> idList = GetHeroIDsByGrade(grade);
        foreach (int id in idList)
        {
            cmdQueue.Enqueue("!addHero " + id);
        }
    }

    public void AddEquipmentByGrade(int grade)
    {
        List<int> idList = GetEquipmentIDsByGrade(grade);
        foreach (int id in idList)
        {
            cmdQueue.Enqueue(string.Format("!addEquip {0} {1} {2}", id, this.equipmentGradeXCount, this.equipmentGradeXLv));
        }
    }

    public void AddOrnamentByGrade(int grade)
    {
        List<int> idList = GetOrnamentIDsByGrade(grade);
        foreach (int id in idList)
        {
            cmdQueue.Enqueue(string.Format("!addOrnaments {0} {1}", id, this.ornamentGradeXCount));
        }
    }

    /// <summary>
    /// Applies the same grade filter as GetHeroIDsByGrade, so the result equals that list's length.
    /// </summary>
    public static int GetHeroCountByGrade(int grade)
    {
        if (HeroTemplateVODataCenter.instance == null)
        {
            return 0;
        }
        int count = 0;
        foreach (HeroTemplateVO heroVO in HeroTemplateVODataCenter.instance.array)
        {
            if (heroVO.grade == grade)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Keeps only templates with the given grade whose fragment field equals 1;
    /// GetEquipmentCountByGrade applies the identical filter.
    /// </summary>
    public static List<int> GetEquipmentIDsByGrade(int grade)
    {
        List<int> idList = new List<int>();
        if (EquipTemplateVODataCenter.instance == null)
        {
            return idList;
        }
        foreach (EquipTemplateVO equipVO in EquipTemplateVODataCenter.instance.array)
        {
            if (equipVO.grade == grade && equipVO.fragment == 1)
            {
                idList.Add(equipVO.equipID);
            }
        }
        return idList;
    }

    public static int GetEquipmentCountByGrade(int grade)
    {
        if (EquipTemplateVODataCenter.instance == null)
        {
            return 0;
        }
        int count = 0;
        foreach (EquipTemplateVO equipVO in EquipTemplateVODataCenter.instance.array)
        {
            if (equipVO.grade == grade && equipVO.fragment == 1)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Same filter as the equipment version, over ornament templates; GetOrnamentCountByGrade
    /// counts the same set.
    /// </summary>
    public static List<int> GetOrnamentIDsByGrade(int grade)
    {
        List<int> idList = new List<int>();
        if (OrnamentsTemplateVODataCenter.instance == null)
        {
            return idList;
        }
        foreach (OrnamentsTemplateVO ornamentVO in OrnamentsTemplateVODataCenter.instance.array)
        {
            if (ornamentVO.grade == grade && ornamentVO.fragment == 1)
            {
                idList.Add(ornamentVO.ornamentsID);
            }
        }
        return idList;
    }

    public static int GetOrnamentCountByGrade(int grade)
    {
        if (OrnamentsTemplateVODataCenter.instance == null)
        {
            return 0;
        }
        int count = 0;
        foreach (OrnamentsTemplateVO ornamentVO in OrnamentsTemplateVODataCenter.instance.array)
        {
            if (ornamentVO.grade == grade && ornamentVO.fragment == 1)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Walks the hero's reincarnation list in order and returns the first ID times 100 that has a
    /// fragment template; hero 1203 gives candidate 120300. Returns 0 when hero templates are not
    /// loaded or no candidate matches.
    /// </summary>
    public static int GetHeroFragmentID(int heroID)
    {
        if (HeroTemplateVODataCenter.instance == null)
        {
            return 0;
        }
        List<int> heroIDs = HeroDataCenter.GetReincarnationList(heroID);
        for (int i = 0; i < heroIDs.Count; ++i)
        {
            int itemID = heroIDs[i] * 100;
            if (HeroFragmentTemplateVODataCenter.GetTemplateVO(itemID, false) != null)
            {
                return itemID;
            }
        }
        return 0;
    }
}
