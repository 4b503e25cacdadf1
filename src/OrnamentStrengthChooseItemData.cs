/*
 * Plain data holder pairing an upgrade template with ornament data and a flag.
 */
using UnityEngine;

public class OrnamentStrengthChooseItemData
{
    public OrnamentsUpTemplateVO uptemp;
    public OrnamentDataInfo data;
    public bool have;
}
