/*
 * Serializable data record with no behavior that holds three item slots, each an itemTypeN,
 * itemIdN and itemN int.
 */
using System;
[System.Serializable]
public class Days7CheckinsTemplateVO
{
    /// <summary>
    /// ID
    /// </summary>
    public int ID;

    /// <summary>
    /// 一（类型）【TemplateType】
    /// </summary>
    public int itemType1;   
    public int itemId1;
    public int item1;    
    public int itemType2;   
    public int itemId2;
    public int item2;    
    public int itemType3;    
    public int itemId3;
    public int item3;
}
