/*
 * Shows a single speech bubble next to a battle actor. Each open call passes one template, which
 * is either shown at once or queued with a countdown that Update reduces every frame until it
 * reaches zero. ShowItem reads the speaker string: its first character picks an enemy, a hero or
 * the closest end point, and the text from the third character on holds the actor ID. It then
 * places the bubble with an offset parsed from an "x,y" string. There is only one bubble item, so
 * a newer bubble replaces the current one and restarts the hide timer.
 */
using System.Collections.Generic;

using UnityEngine;

public class BubbleDialoguePanel : UIPanelCtrlBase
{
    public UITalkTipItem bubbleItem;
    public float bubbleShowTime;

    float bubbleHideCD;

    LinkedList<BubbleDialogueData> waitingDlgList = new LinkedList<BubbleDialogueData>();

    protected override void _OnOpen(params object[] obj)
    {
        if (obj.Length == 0)
        {
            return;
        }
        BubbleDialogueTemplateVO tmpl = (BubbleDialogueTemplateVO)obj[0];
        if (tmpl == null)
        {
            return;
        }
        if (tmpl.openTime <= 0)
        {
            ShowItem(tmpl);
        }
        else
        {
            BubbleDialogueData data = new BubbleDialogueData();
            data.tmpl = tmpl;
            // openTime is in milliseconds, so 1500 becomes a 1.5 second countdown.
            data.countdown = tmpl.openTime / 1000.0f;
            waitingDlgList.AddLast(data);
        }
    }

    protected override void _OnClose()
    {
        // Closing drops every queued bubble and the hide timer, so no pending bubble from before
        // the close fires later.
        waitingDlgList.Clear();
        bubbleHideCD = 0;
        if (bubbleItem != null)
        {
            bubbleItem.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (waitingDlgList.Count > 0)
        {
            LinkedListNode<BubbleDialogueData> node = waitingDlgList.First;
            while (node != null)
            {
                BubbleDialogueData data = node.Value;
                data.countdown -= Time.deltaTime;
                if (data.countdown <= 0)
                {
                    // The next node is read before removal, because a removed node no longer links
                    // to the rest of the list.
                    LinkedListNode<BubbleDialogueData> removingNode = node;
                    node = node.Next;
                    waitingDlgList.Remove(removingNode);
                    ShowItem(data.tmpl);
                }
                else
                {
                    node = node.Next;
                }
            }
        }
        if (bubbleHideCD > 0)
        {
            bubbleHideCD -= Time.deltaTime;
            if (bubbleHideCD <= 0)
            {
                bubbleItem.gameObject.SetActive(false);
            }
        }
    }

    public void ShowItem(BubbleDialogueTemplateVO tmpl)
    {
        if (tmpl == null)
        {
            return;
        }
        // The first character is turned from a digit into a number: 1 looks up an enemy, 2 a hero
        // and 3 the closest end point. Any other digit activates the bubble at whatever position
        // it last had. The second character is skipped by Substring(2).
        int targetType = tmpl.speaker[0] - '0';
        switch (targetType)
        {
            case 1:
                int monsterID = 0;
                int.TryParse(tmpl.speaker.Substring(2), out monsterID);
                // TryParse leaves 0 when parsing fails, so an ID of 0 is treated as a parse error.
                if (monsterID == 0)
                {
                    Debug.LogError("parse monsterID failed");
                    return;
                }
                ActorAIBase monster = LevelManagerBattle.instance.GetEnemyById(monsterID);
                if (monster == null)
                {
                    // A missing actor skips this bubble and leaves the current hide countdown
                    // unchanged.
                    return;
                }
                bubbleItem.SetPosAndDes(tmpl.textID, monster.transform, ParseVector2(tmpl.showPos));
                break;
            case 2:
                int heroID = 0;
                int.TryParse(tmpl.speaker.Substring(2), out heroID);
                if (heroID == 0)
                {
                    Debug.LogError("parse heroID failed");
                    return;
                }
                ActorAIBase hero = LevelManagerBattle.instance.GetHeroById(heroID);
                if (hero == null)
                {
                    return;
                }
                bubbleItem.SetPosAndDes(tmpl.textID, hero.transform, ParseVector2(tmpl.showPos));
                break;
            case 3:
                EndPointAI endPoint = LevelManagerBattle.FindClosestEndPoint(Vector3.zero);
                bubbleItem.SetPosAndDes(tmpl.textID, endPoint.transform, ParseVector2(tmpl.showPos));
                break;
        }
        bubbleItem.gameObject.SetActive(true);
        // Every bubble that is shown resets the hide countdown to bubbleShowTime seconds.
        bubbleHideCD = bubbleShowTime;
    }

    /// <summary>
    /// Splits on the first comma. For "12,-5", idx is 2, so x is parsed from characters 0 to 1 (12)
    /// and y from 3 to 4 (-5).
    /// </summary>
    Vector2 ParseVector2(string str)
    {
        Vector2 v = Vector2.zero;
        int idx = str.IndexOf(',');
        v.x = ParseInt(str, 0, idx - 1);
        v.y = ParseInt(str, idx + 1, str.Length - 1);
        return v;
    }

    /// <summary>
    /// Accumulates base-10 digits from start to end inclusive after an optional leading minus. Each
    /// character adds its offset from '0', so "-5" gives -5.
    /// </summary>
    int ParseInt(string str, int start, int end)
    {
        bool neg = false;
        if (str[start] == '-')
        {
            neg = true;
            ++start;
        }
        int output = 0;
        char[] ch = str.ToCharArray();
        for (; start <= end; ++start)
        {
            output = output * 10 + (ch[start] - '0');
        }
        return neg ? -output : output;
    }
}
