using System;

/// <summary>
/// Rename cost for the num-th rename.
/// </summary>
[Serializable]
public class PlayerRenameTemplateVO
{
    /// <summary>
    /// Num
    /// </summary>
    public int num;

    /// <summary>
    /// Cost
    /// </summary>
    public int cost;
}
