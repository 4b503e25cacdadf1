/*
 * Lays out the chip slots of one ornament around a circle and fills them from the bag. SetData
 * stores the ornament and uses its template stack as the chip count. SetDetailInfo fetches each
 * chip's template and bag entry, hides the unused slots and calls ReRankPosition, which places 3
 * to 6 slots at fixed points. PlayEffect starts the compose effect on the first stack slots.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIOrnamentSuiPianCollection : MonoBehaviour
{
    /// <summary>
    /// The hard-coded slot points all lie 180 units, this radius, from (-49, -18), the
    /// CENTER_POSITION values. For instance, Num6Pos2 is (-49 + 180, -18), and Num3Pos1 is (-49 +
    /// 180 × Cos30, -18 - 180 × Sin30) = (106.88457, -108).
    /// </summary>
    public const float YUAN_BANJING = 180;
    public const float CENTER_POSITION_X = -49;
    public const float CENTER_POSITION_Y = -18;
    public const float Sin45 = 0.7071f;
    public const float Cos18 = 0.9510565f;
    public const float Sin18 = 0.309017f;
    public const float Cos36 = 0.809017f;
    public const float Sin36 = 0.5877852f;
    public const float Sin30 = 0.5f;
    public const float Cos30 = 0.8660254f;


    /// <summary>
    /// Must hold at least as many slots as the largest stack value, since slots are indexed up to
    /// stack - 1.
    /// </summary>
    public List<UIOrnamentSuiPianItem> ornamentItems;
    [HideInInspector]
    public OrnamentDataInfo ornamentData;
    private Vector3 Num3Pos0Vec = new Vector3(-49, 162, 0);           
    private Vector3 Num3Pos1Vec = new Vector3(106.88457f, -108, 0);
    private Vector3 Num3Pos2Vec = new Vector3(-204.88457f, -108, 0);

    /// <summary>
    /// Square layout: 180 × Sin45 ≈ 127.278, so the first corner is (-49 - 127.278, -18 + 127.278)
    /// = (-176.278, 109.278).
    /// </summary>
    private Vector3 Num4Pos0Vec = new Vector3(-176.27798f, 109.27799f, 0);
    private Vector3 Num4Pos1Vec = new Vector3(78.27799f, 109.27799f, 0);
    private Vector3 Num4Pos2Vec = new Vector3(78.27799f, -145.27798f, 0);
    private Vector3 Num4Pos3Vec = new Vector3(-176.27798f, -145.27798f, 0);

    private Vector3 Num5Pos0Vec = new Vector3(-49, 162, 0); 
    private Vector3 Num5Pos1Vec = new Vector3(122.19017f, 37.623062f, 0);
    private Vector3 Num5Pos2Vec = new Vector3(56.80133f, -163.62306f, 0);
    private Vector3 Num5Pos3Vec = new Vector3(-154.80133f, -163.62306f, 0);
    private Vector3 Num5Pos4Vec = new Vector3(-220.19017f, 37.623062f, 0);


    private Vector3 Num6Pos0Vec = new Vector3(-139, 137.88457f, 0);
    private Vector3 Num6Pos1Vec = new Vector3(41, 137.88457f, 0);
    private Vector3 Num6Pos2Vec = new Vector3(131, -18, 0);
    private Vector3 Num6Pos3Vec = new Vector3(41, -173.88457f, 0);
    private Vector3 Num6Pos4Vec = new Vector3(-139, -173.88457f, 0);
    private Vector3 Num6Pos5Vec = new Vector3(-229, -18, 0);

    public void SetData(OrnamentDataInfo data)
    {
        ornamentData = data;
        if (ornamentData != null)
        {
            // A null ornament leaves the current slots as they are.
            SetDetailInfo(ornamentData.ornamentsTempVO.stack);
        }
    }

    public void PlayEffect()
    {
        if (ornamentData == null)
        {
            return;
        }
        for (int i = 0; i < ornamentData.ornamentsTempVO.stack; i++)
        {
            ornamentItems[i].PlayItemComposeEffect();
        }
    }

    /// <summary>
    /// Chip count of the last layout. It starts at 0, so a first call with num 0 moves no slots.
    /// </summary>
    private int preShowItemNum;
    private void SetDetailInfo(int num)
    {
        //原模板的碎片id为首饰的ornamentsID * 100后的基础上的数字1-6
        for (int i = 0; i < num; i++)
        {
            // Following the id rule in the comment above, ornamentsID 12 with i = 0 gives chip id
            // 1201. A chip missing from the bag passes null bag data to its slot.
            OrnamentChipsDataInfo chipsData = OrnamentDataCenter.GetOrnamentChipsInBag(ornamentData.ornamentsTempVO.ornamentsID * 100 + i + 1);
            ornamentItems[i].SetData(OrnamentsTemplateVODataCenter.GetTemplateVO(ornamentData.ornamentsTempVO.ornamentsID * 100 + i + 1),chipsData);
        }
        // Slots past num get a null template, which hides them.
        for (int i = num; i < ornamentItems.Count; i++)
        {
            ornamentItems[i].SetData(null,null);
        }
        ReRankPosition(num);
    }

    private void ReRankPosition(int num)
    {
        // Layout is skipped when the count has not changed, because the positions depend only on
        // num.
        if (preShowItemNum == num)
        {
            return;
        }
        preShowItemNum = num;

        // Counts outside 3 to 6 still update preShowItemNum but move no slot.
        if (num == 6)
        {
            ornamentItems[0].transform.localPosition = Num6Pos0Vec;
            ornamentItems[1].transform.localPosition = Num6Pos1Vec;
            ornamentItems[2].transform.localPosition = Num6Pos2Vec;
            ornamentItems[3].transform.localPosition = Num6Pos3Vec;
            ornamentItems[4].transform.localPosition = Num6Pos4Vec;
            ornamentItems[5].transform.localPosition = Num6Pos5Vec;
        }
        else if (num == 5)
        {
            ornamentItems[0].transform.localPosition = Num5Pos0Vec;
            ornamentItems[1].transform.localPosition = Num5Pos1Vec;
            ornamentItems[2].transform.localPosition = Num5Pos2Vec;
            ornamentItems[3].transform.localPosition = Num5Pos3Vec;
            ornamentItems[4].transform.localPosition = Num5Pos4Vec;
        }
        else if (num == 4)
        {
            ornamentItems[0].transform.localPosition = Num4Pos0Vec;
            ornamentItems[1].transform.localPosition = Num4Pos1Vec;
            ornamentItems[2].transform.localPosition = Num4Pos2Vec;
            ornamentItems[3].transform.localPosition = Num4Pos3Vec;
        }
        else if (num == 3)
        {
            ornamentItems[0].transform.localPosition = Num3Pos0Vec;
            ornamentItems[1].transform.localPosition = Num3Pos1Vec;
            ornamentItems[2].transform.localPosition = Num3Pos2Vec;
        }
    }
}
