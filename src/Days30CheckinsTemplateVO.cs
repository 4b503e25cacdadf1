/*
 * Serializable data record with no behavior: three numbered item slots, then luxuryCheckins, then
 * three luxury slots laid out the same way.
 */
using System;
[System.Serializable]
public class Days30CheckinsTemplateVO
{
    /// <summary>
    /// ID
    /// </summary>
    public int ID;

    /// <summary>
    /// 一（类型）
    /// </summary>
    public int itemType1;

    /// <summary>
    /// 【TemplateType】     
    /// </summary>
    public int itemId1;
    /// <summary>
    /// item1 completes slot 1 after itemType1 and itemId1, and slots 2 and 3 repeat this order.
    /// </summary>
    public int item1;    
    public int itemType2;
    public int itemId2;
    public int item2;    
    public int itemType3;
    public int itemId3;
    public int item3;

    /// <summary>
    /// 豪华签到（钻石）
    /// </summary>
    public int luxuryCheckins;    
    /// <summary>
    /// The luxury slots follow the same type, ID and count order, with each name prefixed by
    /// luxury.
    /// </summary>
    public int luxuryItemType1;    
    public int luxuryItemId1;    
    public int luxuryItem1;    
    public int luxuryItemType2;    
    public int luxuryItemId2;    
    public int luxuryItem2;    
    public int luxuryItemType3;    
    public int luxuryItemId3;    
    public int luxuryItem3;
}
